/*
 * Holds a barcode string read against a factor id, with its ReadMode and the caller's
 * AuthorizeCall.
 */
using WelbeTra.Dto.Common;
using WelbeTra.Enum;

namespace WelbeTra.Dto.Delivery.SupplyProduct
{
    public class SupplyReadProduct
    {
        public string BarCode { get; set; }
        public int FactorId { get; set; }
        public ReadMode   ReadMode { get; set; }
        public AuthorizeCall AuthorizeCall { get; set; }
    }
}
