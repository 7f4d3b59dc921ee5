/*
 * Carries optional product search filters; only Avaliable is a plain bool, so it reads false
 * unless set.
 */
using System.Collections.Generic;

namespace WelbeTra.Dto.Search
{
    public class AdvancedProductFilter
    {
        public string Title { get; set; }
        public int? CatId { get; set; }
        public List<int> Items { get; set; }
        public int? MoneyAz { get; set; }
        public int? MoneyTa { get; set; }
        public bool Avaliable { get; set; }
    }
}
