namespace WelbeTra.Dto.Seller
{
    /// <summary>
    /// Chosen property value of a product: Id is the value's id, ItemTitle the property title.
    /// </summary>
    public class EditProductSellerItemDto
    {
        public int Id { get; set; }
        public string ItemTitle { get; set; }
        public string ItemValue { get; set; }
    }
}
