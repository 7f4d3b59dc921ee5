/*
 * Describes one discounted product; the image address, percentage and final price are computed
 * from the stored fields on each read.
 */
using System;

namespace WelbeTra.Dto.Amazing
{
    public class AmazingProductNewDto
    {
        public int ProductId { get; set; }
        public string Title { get; set; }

        public string ImageUrl
        {
            get
            {
                return "https://shop.example/" + Image;
            }
        }
        public string Image { private get; set; }
        public float DiscountPercent
        {
            get
            {
                // A zero price would divide by zero below, so 100 is returned instead.
                if (Price == 0)
                {
                    return 100;
                }
                // Widening to long keeps Discount * 100 from overflowing int; e.g. Price 300,
                // Discount 100 gives 10000 / 300 = 33 after truncation, so 67 is returned.
                long scaledDiscount = (long)Discount * 100;
                return 100-(int)(scaledDiscount / Price);
            }
        }
        public int Discount { get; set; }
        public int Price { get; set; }
        public TimeSpan RemainingTime{ get; set; }
        public int FinalPrice
        {
            get
            {
                return Price - Discount;
            }
        }
    }
}
