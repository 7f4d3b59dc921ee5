/*
 * Holds one barcode string with the factor id and shop id it is read against, the caller's
 * AuthorizeCall and a ReadMode.
 */
using WelbeTra.Dto.Common;
using WelbeTra.Enum;

namespace WelbeTra.Dto.Delivery.BuyProducts
{
    public class BarcodeReaderDto
    {
        public string BarCode { get; set; }
        public int FactorId { get; set; }
        public int ShopId { get; set; }
        public AuthorizeCall AuthorizeCall { get; set; }
        public ReadMode ReadMode { get; set; }
    }
}
