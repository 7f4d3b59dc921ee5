/*
 * Carries a seller product search: title, optional category, sort, page and count, a Special flag,
 * and nested SellerFilterCat values. It has no AuthorizeCall of its own.
 */
using WelbeTra.Enum;

namespace WelbeTra.Dto.Seller.Product
{
    public class SellerProductSearchCaller
    {
        public string Title { get; set; }
        public int? CatId { get; set; }
        public  SellerSort? Sort { get; set; }
        public  int? Page { get; set; }
        public  int? Count { get; set; }
        public bool Special { get; set; }
        public SellerFilterCat SellerFilterCat { get; set; }
    }
}
