namespace WelbeTra.Dto.Seller
{
    /// <summary>
    /// Variety of an existing product with the amounts it adds to or takes off the price.
    /// </summary>
    public class EditProductSellerVarietyDto
    {
        public int PropertyId { get; set; }
        public string PropertyTitle { get; set; }
        public int PropertyItemId { get; set; }
        public string PropertyItemTitle { get; set; }
        public double Additions { get; set; }
        public double Deductions { get; set; }
    }
}
