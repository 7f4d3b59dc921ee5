/*
 * Names one category by id, title and image, as listed in the discounted-products response.
 */
namespace WelbeTra.Dto.Amazing
{
    public class AmazingProductCatDto
    {
        public string Title { get; set; }
        public int Id { get; set; }
        public string Image { get; set; }
    }
}
