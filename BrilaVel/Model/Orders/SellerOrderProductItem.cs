/*
 * Order item DTO extended with a discount percent and price labels for display.
 */
using WelbeTra.Dto.Seller;
using System;

namespace BrilaVel.Model.Orders
{
    public class SellerOrderProductItem: SellerOrderProductItemDto
    {
        public decimal DiscountPresent
        {
            get
            {
                if (Price != 0)
                {
                    // Discount as a whole percent of Price, rounded to even at .5: Discount 15000
                    // on Price 120000 gives 12.5, then 12. A zero Price returns 0 instead of
                    // dividing by zero.
                    return Math.Round((decimal)(Discount * 100) / Price, 0);
                }
                return 0;
            }
        }

        public string DiscountPresentStr
        {
            get
            {
                if (this.DiscountPresent > 0) return $"%{this.DiscountPresent}";
                return "";
            }
        }

        public bool ShowDiscount
        {
            get
            {
                // Both bounds at zero mark the item as unavailable, which also selects the
                // unavailable label in FinalPriceStr.
                if (Min == 0 && Max == 0) return false;
                if (IsSpecial) return false;
                return Discount > 0;
            }
        }
        public string FinalPriceStr
        {
            get
            {
                if (Min == 0 && Max == 0) return "ناموجود";
                if (IsSpecial) return "سفارشی";
                return $"{FinalPrice:N0} تومان";
            }
        }
    }
}
