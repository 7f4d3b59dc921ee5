/*
 * Holds one category's id, title and image, with the discounted products listed under it.
 */
using System.Collections.Generic;

namespace WelbeTra.Dto.Amazing
{
    public class AmazingCatItemNewDto
    {
        /// <summary>
        /// Starts the product list empty, so adding to it needs no null check.
        /// </summary>
        public AmazingCatItemNewDto()
        {
            AmazingProductNewDtos=new List<AmazingProductNewDto>();
        }
        public int CatId { get; set; }
        public string Title { get; set; }
        public string Image { get; set; }
        public List<AmazingProductNewDto> AmazingProductNewDtos { get; set; }
    }
}
