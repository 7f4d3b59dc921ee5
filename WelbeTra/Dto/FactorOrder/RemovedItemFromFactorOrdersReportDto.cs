/*
 * Holds one report row about a product line on a factor order: product name and id, change and
 * factor dates, changer, customer, seller, factor id, city, count, price, factor total, a cancel
 * flag and PostMan text. Each property carries a DisplayName attribute from System.ComponentModel.
 * Components that read that attribute show its text as the label in place of the property name.
 */
using System;
using System.ComponentModel;

namespace WelbeTra.Dto.FactorOrder
{
    public class RemovedItemFromFactorOrdersReportDto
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
        /// <summary>
        /// Canceled is a plain bool, so a row always reports either true or false here.
        /// </summary>
        [DisplayName("کنسلی")]
        public bool Canceled { get; set; }
        [DisplayName("پیک")]
        public string PostMan { get; set; }
    }
}
