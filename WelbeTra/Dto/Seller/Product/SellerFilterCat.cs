/*
 * Holds seller product filters; MoneyAz and MoneyTa may be null, while Avaliable reads false
 * unless set.
 */
using System.Collections.Generic;

namespace WelbeTra.Dto.Seller.Product
{
    public class SellerFilterCat
    {
        public List<int> Items { get; set; }
        public int? MoneyAz { get; set; }
        public int? MoneyTa { get; set; }
        public bool Avaliable { get; set; }
    }
}
