/*
 * Seller product search result extended with display values: a discount percent, joined barcode
 * and item lists, status text and colors, editability flags and a formatted last-modified date.
 */
using BrilaVel.Library;
using WelbeTra.Dto.Seller;
using WelbeTra.Enum;
using WelbeTra.Library;
using System;
using System.Drawing;

namespace BrilaVel.Model.Products
{
    public sealed class SellerProduct : ProductSearchDto
    {
        public decimal DiscountPresent
        {
            get
            {
                if (Price != 0)
                {
                    // Rounded to even like the order item version: Discount 7000 on Price 40000
                    // gives 17.5, then 18; a zero Price gives 0.
                    return Math.Round((decimal)(Discount * 100) / Price,0);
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
        public bool HasDiscount => this.Discount > 0;
        public string BarcodeListStr
        {
            get
            {
                // Joins with a bare comma and no spaces, for example "111,222".
                if (BarCodes.Count > 0) return string.Join(',', BarCodes);
                else return "";
            }
        }
        public string ItemListStr
        {
            get
            {
                // Prefixes the list with ItemTitle, giving for example "Size : S,M".
                if (this.Items.Count > 0) return this.ItemTitle + " : " + string.Join(',', Items);
                else
                {
                    return "";
                }
            }
        }
        public bool HasItem => this.Items.Count > 0;
        public bool IsEditable
        {
            get
            {
                switch (this.Status)
                {
                    case SellerProductStatus.Confirmed:
                    case SellerProductStatus.NotConfirm:
                        return true;
                    default:
                        return false;
                }
            }
        }
        public string StatusName => AppUtility.GetEnumDescription(Status);
        public Color StatusColor
        {
            get
            {
                // Orange only for Admin_Not_Confirm; every other status, including the confirmed
                // ones, is red.
                switch (this.Status)
                {
                    case SellerProductStatus.Admin_Not_Confirm:
                        return Color.Orange;
                    default:
                        return Color.Red;
                }
            }
        }

        /// <summary>
        /// Not the inverse of IsEditable: a status outside both lists makes both properties false.
        /// </summary>
        public bool IsNotEditable
        {
            get
            {
                switch (this.Status)
                {
                    case SellerProductStatus.Admin_Not_Confirm:
                    case SellerProductStatus.Admin_Confirm:
                        return true;
                    default:
                        return false;
                }
            }
        }

        public Color CriticalColor
        {
            get
            {
                if (IsCritical) return Color.RosyBrown;
                return Color.White;
            }
        }

        public string PersianLastModify=> DateTimes.GetDate(LastModify);
    }
}
