using WelbeTra.Enum;

namespace WelbeTra.Dto.Seller
{
    /// <summary>
    /// One picture of a new order product as Base64 text.
    /// </summary>
    public class CreateOrderProductImageDto
    {
        public string Base64 { get; set; }
        public ImageFormat ImageFormat { get; set; }
    }
}
