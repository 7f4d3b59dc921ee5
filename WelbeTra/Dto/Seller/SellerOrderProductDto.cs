/*
 * Describes one order product with its category, status enum, special flag and row number. It may
 * also carry its list of priced items and an AuthorizeCall.
 */
using WelbeTra.Enum;
using System.Collections.Generic;

namespace WelbeTra.Dto.Seller
{
    public class SellerOrderProductDto
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int? CatId { get; set; }
        public string Image { get; set; }
        public ChangeAvailableSellerOrderProductMode Status { get; set; }
        public string CatTitle { get; set; }
        public bool IsSpecial { get; set; }
        public int Row { get; set; }

        /// <summary>
        /// May be null when not sent.
        /// </summary>
        public List<SellerOrderProductItemDto> SellerOrderProductItems { get; set; }
        public Common.AuthorizeCall AuthorizeCall { get; set; }
    }
}
