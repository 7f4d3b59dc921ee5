using System;

namespace WelbeTra.Dto.Seller
{
    /// <summary>
    /// Priced item of a new order product. Every instance gets its own GID, by which the page
    /// finds the item again after an edit.
    /// </summary>
    public class CreateOrderProductItemSellerDto
    {
        public Guid GID { get; set; } = Guid.NewGuid();
        public int Id { get; set; }
        public string Title { get; set; }
        public int Price { get; set; }
        public int Discount { get; set; }
        public int Sort { get; set; }
        public int MinOrder { get; set; }
        public int MaxOrder { get; set; }
    }
}
