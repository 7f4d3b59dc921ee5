/*
 * Flattens a product joined with its shop entry into one display row. Properties prefixed Product
 * come from the product, those prefixed Shop come from the shop-side entry, and each DisplayName
 * supplies a Persian caption. The two sides repeat similar fields with different types; for
 * example, the product insert and update times are strings while the shop ones are DateTime, so
 * they cannot be compared without parsing.
 */
using System;
using System.ComponentModel;

namespace WelbeTra.Dto.Products
{
    public class ProductWithShopView
    {
        [DisplayName("یک بارکد چاپ شود")]
        public bool ProductOneBarCodePrint { get; set; }

        [DisplayName("در یخچال نگهداری میشود")]
        public bool ProductKeepRefrigerated { get; set; }

        /// <summary>
        /// The parent category id is a string while ProductCatId is an int, so the two cannot be
        /// compared directly.
        /// </summary>
        public string ProductProductParentCatId { get; set; }

        [DisplayName("کد")]
        public int ProductId { get; set; }
        [DisplayName("بار کد")]
        public string ProductBarCode { get; set; }

        [DisplayName("کلمات کلیدی")]
        public string ProductMetaTags { get; set; }
        /// <summary>
        /// The insert and update times here are text, and UpdateMiladi is the only product-side
        /// time held as a DateTime.
        /// </summary>
        [DisplayName("زمان درج")]
        public string ProductInsertDateTime { get; set; }
        [DisplayName("زمان بروزرسانی")]
        public string ProductUpdateDateTime { get; set; }
        [DisplayName("فعال")]
        public bool ProductIsActive { get; set; }
        [DisplayName("کاربر ایجاد کننده")]
        public int? ProductInsertUserId { get; set; }
        [DisplayName("کاربر ویرایش کننده")]
        public int? ProductUpdateUserId { get; set; }
        [DisplayName("عنوان کالا")]
        public string ProductTitle { get; set; }
        [DisplayName("نام کالا")]
        public string ProductName { get; set; }
        [DisplayName("وزن به گرم")]
        public int ProductWeight { get; set; }
        /// <summary>
        /// Both share percentages are nullable floats, and the shop side repeats them as
        /// ShopBelnerixPercent and ShopMarketerPercent. Nothing here says which value applies when
        /// both are set.
        /// </summary>
        [DisplayName("سهم نمونه")]
        public float? ProductBelnerixPercent { get; set; }
        [DisplayName("سهم بازاریاب")]
        public float? ProductMarketerPercent { get; set; }
        [DisplayName("کرایه حتما گرفته شود")]
        public bool ProductNoFreeDelivery { get; set; }
        /// <summary>
        /// ProductImage has no DisplayName, so any caption for it falls back to the property name.
        /// </summary>
        public string ProductImage { get; set; }
        /// <summary>
        /// ProductMoney and ProductOff are whole ints, and ShopMoney and ShopOff repeat them per
        /// shop. DiscountPercent is held separately and is not computed from these values.
        /// </summary>
        [DisplayName("قیمت")]
        public int ProductMoney { get; set; }
        [DisplayName("تخفیف")]
        public int ProductOff { get; set; }
        [DisplayName("تحویل اکسپرس")]
        public bool ProductExpress { get; set; }
        [DisplayName("تحویل پستی")]
        public bool ProductPost { get; set; }
        [DisplayName("تحویل فوری")]
        public bool ProductQuick { get; set; }
        [DisplayName("تحویل عادی")]
        public bool ProductNormal { get; set; }
        [DisplayName("توقف تولبد")]
        public bool ProductEndBuild { get; set; }
        [DisplayName("پیشنهاد ویژه")]
        public bool ProductSpOffer { get; set; }
        [DisplayName("اتمام موجودی")]
        public bool ProductEndInventory { get; set; }
        [DisplayName("حداقل تعداد")]
        public int ProductMinOrder { get; set; }
        [DisplayName("حداکثر تعداد")]
        public int ProductMaxOrder { get; set; }
        [DisplayName("محاسباتی شدن قیمت")]
        public bool ProductComputingMoney { get; set; }
        /// <summary>
        /// ProductShopId is nullable, while ShopId below is a non-nullable int that defaults to 0.
        /// </summary>
        [DisplayName("فروشکاه")]
        public int? ProductShopId { get; set; }
        public int ProductCatId { get; set; }
        /// <summary>
        /// The four exemption percentages are ints, one per delivery type flagged above, and
        /// nothing here rejects values outside 0 to 100.
        /// </summary>
        [DisplayName("درصد معافیت پستی")]
        public int PostPercent { get; set; }
        [DisplayName("درصد معافیت اکسپرس")]
        public int ExpressPercent { get; set; }
        [DisplayName("درصد معافیت فوری")]
        public int QuickPercent { get; set; }
        [DisplayName("درصد معافیت عادی")]
        public int NormalPercent { get; set; }
        [DisplayName("تعداد فروش")]
        public int? CountSales { get; set; }
        [DisplayName("امتیاز کاربران")]
        public int? CountRate { get; set; }
        [DisplayName("ویرایش میلادی")]
        public DateTime UpdateMiladi { get; set; }
        /// <summary>
        /// This is a decimal, unlike the float shares and int percents, so fractional percentages
        /// are stored exactly.
        /// </summary>
        [DisplayName("درصد تخفیف")]
        public decimal DiscountPercent { get; set; }
        public int Id { get; set; }
        [DisplayName("نام فروشگاه")]
        public string ShopName { get; set; }
        public int ShopId { get; set; }
        [DisplayName("سهم نمونه")]
        public float? ShopBelnerixPercent { get; set; }
        [DisplayName("سهم بازاریاب")]
        public float? ShopMarketerPercent { get; set; }
        [DisplayName("حداکثر زمان ارسال")]
        public int ShopSendTime { get; set; }
        [DisplayName("امتیاز")]
        public int ShopCtPoint { get; set; }
        [DisplayName("قیمت")]
        public int ShopMoney { get; set; }
        [DisplayName("تخفیف")]
        public int ShopOff { get; set; }
        [DisplayName("بارکد")]
        public string ShopBarCode { get; set; }
        [DisplayName("زمان درج")]
        public DateTime ShopInsertDateTime { get; set; }
        [DisplayName("زمان بروزرسانی")]
        public DateTime ShopUpdateDateTime { get; set; }
        [DisplayName("فعال")]
        public bool ShopIsActive { get; set; }
        [DisplayName("کاربر ایجاد کننده")]
        public int? ShopInsertUserId { get; set; }
        [DisplayName("کاربر ویرایش کننده")]
        public int? ShopUpdateUserId { get; set; }
    }
}
