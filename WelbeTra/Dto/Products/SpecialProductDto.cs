/*
 * Exposes a special product's title, prices and images. The image list is stored as a JSON string
 * in Images and is converted on every access through ImagesList.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace WelbeTra.Dto.Products
{
    public class SpecialProductDto
    {
        public string Title { get; set; }
        public int Money { get; set; }
        public int Off { get; set; }
        public List<string> ImagesList
        {
            get
            {
                if (Images == null)
                {
                    return new List<string>();
                }

                // This deserializes again on every read, so edits to the returned list are lost
                // unless the list is assigned back through the setter.
                return JsonConvert.DeserializeObject<List<string>>(Images);
            }
            set
            {
                Images = JsonConvert.SerializeObject(value);
            }
        }

        public string FirstImage
        {
            get
            {
                // With Images set to ["x.png"] this returns x.png, and with Images null it returns
                // null.
                return ImagesList.FirstOrDefault();
            }
        }

        public string Images { get; set; }
        public int Id { get; set; }
    }
}
