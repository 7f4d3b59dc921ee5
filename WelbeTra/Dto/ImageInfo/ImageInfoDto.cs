/*
 * Describes one image by name and URL, with its width and height as ints.
 */
namespace WelbeTra.Dto.ImageInfo
{
    public class ImageInfoDto
    {
        public string Name { get; set; }
        public string Url { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
