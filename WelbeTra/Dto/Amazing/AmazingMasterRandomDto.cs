/*
 * Holds a titled group of discounted products and an image whose full address is built on each
 * read.
 */
using System.Collections.Generic;

namespace WelbeTra.Dto.Amazing
{
    public class AmazingMasterRandomDto
    {
        public AmazingMasterRandomDto()
        {
            AmazingProductNewDtos=new List<AmazingProductNewDto>();
        }
        public string Title { get; set; }

        /// <summary>
        /// Prepends a fixed site address to the stored path on every read; a null Image gives just
        /// that prefix.
        /// </summary>
        public string ImageUrl
        {
            get
            {
                return "https://shop.example/" + Image;
            }
        }

        /// <summary>
        /// The getter is private, so outside code reads the path only through ImageUrl.
        /// </summary>
        public string Image { private get; set; }
        public List<AmazingProductNewDto> AmazingProductNewDtos { get; set; }

    }
}
