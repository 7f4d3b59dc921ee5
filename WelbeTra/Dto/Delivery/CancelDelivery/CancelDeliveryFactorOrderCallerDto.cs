/*
 * Has the same shape as CancelDeliveryFactorCallerDto: the caller's AuthorizeCall, an Id and a
 * free-text Comment.
 */
using WelbeTra.Dto.Common;

namespace WelbeTra.Dto.Delivery.CancelDelivery
{
    public class CancelDeliveryFactorOrderCallerDto
    {
        public AuthorizeCall AuthorizeCall { get; set; }
        public int Id { get; set; }
        public string Comment { get; set; }
    }
}
