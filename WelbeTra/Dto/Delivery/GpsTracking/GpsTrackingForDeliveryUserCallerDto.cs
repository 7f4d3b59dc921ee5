/*
 * Holds one position report: longitude, latitude and a DateTime, sent with the caller's
 * AuthorizeCall.
 */
using WelbeTra.Dto.Common;
using System;

namespace WelbeTra.Dto.Delivery.GpsTracking
{
    public class GpsTrackingForDeliveryUserCallerDto
    {
        public AuthorizeCall AuthorizeCall { get; set; }

        public double Long { get; set; }
        public double Lat { get; set; }
        public DateTime DateTime { get; set; }
    }
}
