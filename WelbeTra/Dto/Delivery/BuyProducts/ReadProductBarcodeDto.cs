/*
 * Names a factor id, a product barcode string and a shop id.
 */
namespace WelbeTra.Dto.Delivery.BuyProducts
{
    public class ReadProductBarcodeDto
    {
        public int FactorId { get; set; }
        public string ProductBarcode { get; set; }
        public int ShopId { get; set; }
    }
}
