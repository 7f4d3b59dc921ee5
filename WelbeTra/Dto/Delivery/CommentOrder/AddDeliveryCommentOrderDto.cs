/*
 * Bundles the caller's AuthorizeCall with a target Id and a free-text Comment string.
 */
using WelbeTra.Dto.Common;

namespace WelbeTra.Dto.Delivery.CommentOrder
{
    public class AddDeliveryCommentOrderDto
    {
        public AuthorizeCall AuthorizeCall { get; set; }
        public int Id { get; set; }
        public string Comment { get; set; }

    }
}
