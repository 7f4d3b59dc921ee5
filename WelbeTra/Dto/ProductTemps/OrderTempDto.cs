/*
 * Lists one pending order edit with its seller and user names. OrderId and SellerId are nullable,
 * and two flags say whether the images or the properties changed.
 */
using System;

namespace WelbeTra.Dto.ProductTemps
{
    public class OrderTempDto
    {
        public string OrderName { get; set; }

        public int? OrderId { get; set; }

        public int? SellerId { get; set; }

        public string SellerName { get; set; }

        public string UserName { get; set; }

        public DateTime InsertDateTime { get; set; }

        public bool IsImagedChange { get; set; }
        public bool IsPropChange { get; set; }
    }
}
