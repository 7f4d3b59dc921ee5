namespace WelbeTra.Dto.Seller
{
    /// <summary>
    /// Unit id and title pair.
    /// </summary>
    public class SellerUnitDto
    {
        public int Id { get; set; }
        public string Title { get; set; }
    }
}
