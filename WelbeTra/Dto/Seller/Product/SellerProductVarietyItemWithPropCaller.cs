/*
 * Asks for the variety items of one property for a seller, with a list of item ids and the
 * AuthorizeCall.
 */
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller.Order;
using System.Collections.Generic;

namespace WelbeTra.Dto.Seller.Product
{
    public class SellerProductVarietyItemWithPropCaller
    {
        /// <summary>
        /// Starts ItemsId as an empty list, so callers can add ids without checking for null unless
        /// the property is later set to null.
        /// </summary>
        public SellerProductVarietyItemWithPropCaller()
        {
            ItemsId = new List<int>();
        }
        public int PropertyId { get; set; }
        public int SellerId { get; set; }
        public List<int> ItemsId { get; set; }
        public AuthorizeCall AuthorizeCall { get; set; }
    }
}
