using WelbeTra.Enum;

namespace WelbeTra.Dto.Product
{
    /// <summary>
    /// One picture of a new product as Base64 text.
    /// </summary>
    public class CreateProductImageDto
    {
        public string Base64 { get; set; }
        public ImageFormat ImageFormat { get; set; }
    }
}
