/*
 * Holds one request entry with a person's name and mobile, a product name, and an IsSended flag.
 */
namespace WelbeTra.Dto.Products.LetMeNow
{
    public class LetMeNowDto
    {
        public string FullName { get; set; }
        public string Mobile { get; set; }
        public string ProductName { get; set; }

        public bool IsSended { get; set; }
    }
}
