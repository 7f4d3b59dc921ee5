/*
 * Mirrors one item record: code, barcode, title, unit, tax and duty rates, flags and a version
 * number. Property values, sub-units and the thumbnail are typed as object, so their shape is left
 * to whoever reads them.
 */
using System.Collections.Generic;

namespace WelbeTra.Dto.Dasht
{
    public class DashtDetailItemsDto
    {
        public int ItemID { get; set; }
        public string Code { get; set; }
        public string Barcode { get; set; }
        public string Title { get; set; }
        public bool IsActive { get; set; }
        public int Type { get; set; }
        public int UnitRef { get; set; }
        public bool IsTracingOnPurchasePrice { get; set; }
        public List<object> PropertyValues { get; set; }
        public object Thumbnail { get; set; }
        public bool IsSaleTaxExempt { get; set; }
        public bool IsPurchaseTaxExempt { get; set; }
        public double TaxRate { get; set; }
        public double DutyRate { get; set; }
        public int Version { get; set; }
        public List<object> itemSubUnits { get; set; }
    }
}
