/*
 * Bundles the lists one discounted-products response carries: categories, two product lists and
 * per-category product groups.
 */
using System.Collections.Generic;

namespace WelbeTra.Dto.Amazing
{
    /// <summary>
    /// No constructor fills these lists, so each stays null until assigned.
    /// </summary>
    public class AmazingMasterNewDto
    {
        public List<AmazingProductCatDto> AmazingProductCatDtos { get; set; }
        public List<AmazingProductNewDto> LastChanceAmazingProductNewDtos { get; set; }
        public List<AmazingProductNewDto> SelectedAmazingProductNewDtos { get; set; }
        public List<AmazingCatItemNewDto> AmazingCatItemNewDtos { get; set; }

    }
}
