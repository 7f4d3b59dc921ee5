/*
 * Holds one row of a report on items removed from or changed on factors. Each DisplayName
 * attribute gives the Persian column caption that is used wherever the properties are shown by
 * display name.
 */
using System;
using System.ComponentModel;

namespace WelbeTra.Dto.FactorProduct
{
    public class RemovedItemFromFactorsReportDto
    {

        [DisplayName("نام محصول")]
        public string ProductName { get; set; }
        [DisplayName("کد محصول")]
        public int ProductId { get; set; }
        [DisplayName("تاریخ تغییر")]
        public DateTime? RemovedDate { get; set; }
        [DisplayName("تاریخ فاکتور")]
        public DateTime? FactorDate { get; set; }
        [DisplayName("تغییر دهنده")]
        public string Remover { get; set; }
        [DisplayName("مشتری")]
        public string Customer { get; set; }
        [DisplayName("فروشنده")]
        public string Seller { get; set; }
        [DisplayName("فاکتور")]
        public int FactorId { get; set; }
        [DisplayName("شهر")]
        public string City { get; set; }
        [DisplayName("تعداد")]
        public int Count { get; set; }
        [DisplayName("مبلغ")]
        public int Price { get; set; }
        [DisplayName("جمع فاکتور")]
        public int SumPrice { get; set; }
        [DisplayName("کنسلی")]
        public bool Canceled { get; set; }
        [DisplayName("پیک")]
        public string PostMan { get; set; }
        /// <summary>
        /// CancelType has no DisplayName, so tools that read the attribute fall back to the
        /// property name. It is nullable, so a row may have no cancel type even when Canceled is
        /// true.
        /// </summary>
        public int? CancelType { get; set; }
    }
}
