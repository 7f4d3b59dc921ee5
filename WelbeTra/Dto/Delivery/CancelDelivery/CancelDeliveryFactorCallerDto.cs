/*
 * Bundles the caller's AuthorizeCall with a target Id and a free-text Comment.
 */
using WelbeTra.Dto.Common;

namespace WelbeTra.Dto.Delivery.CancelDelivery
{
    public class CancelDeliveryFactorCallerDto
    {
        public AuthorizeCall AuthorizeCall { get; set; }
        public int Id { get; set; }
        public string Comment { get; set; }
    }
}
