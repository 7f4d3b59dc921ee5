namespace WelbeTra.Dto.Seller
{
    /// <summary>
    /// Property of a new product; PropertyItemId is null until a value is chosen.
    /// </summary>
    public class CreateProductSellerItemDto
    {
        public int PropertyId { get; set; }
        public string PropertyTitle { get; set; }
        public int? PropertyItemId { get; set; }
        public string PropertyItemTitle { get; set; }
    }
}
