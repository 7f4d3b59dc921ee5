/*
 * Names one item by ItemId, with no barcode string, and carries the caller's AuthorizeCall and a
 * ReadMode.
 */
using WelbeTra.Dto.Common;
using WelbeTra.Enum;

namespace WelbeTra.Dto.Delivery.BuyProducts
{
    public class BarcodeReaderManualDto
    {
        public int ItemId { get; set; }

        public AuthorizeCall AuthorizeCall { get; set; }
        public ReadMode ReadMode { get; set; }
    }
}
