using System;
using WelbeTra.Dto.Common;

namespace WelbeTra.Dto.Seller
{
    /// <summary>
    /// Request for an account's ledger; a null Date does not narrow it.
    /// </summary>
    public class AccKardexCallerDto
    {
        public AuthorizeCall AuthorizeCall { get; set; }
        public string Code { get; set; }
        public DateTime? Date { get; set; }
    }
}
