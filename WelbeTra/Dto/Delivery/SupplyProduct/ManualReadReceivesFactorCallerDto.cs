/*
 * Holds an Id, the caller's AuthorizeCall and a ReadMode, and carries no barcode string.
 */
using WelbeTra.Dto.Common;
using WelbeTra.Enum;

namespace WelbeTra.Dto.Delivery.SupplyProduct
{
    public class ManualReadReceivesFactorCallerDto
    {
        public int Id { get; set; }
        public AuthorizeCall AuthorizeCall { get; set; }
        public ReadMode ReadMode { get; set; }
    }
}
