/*
 * Describes the logged-in seller with names, the AuthorizeCall and a Permission map holding a bool
 * for each int key.
 */
using WelbeTra.Dto.Common;
using System.Collections.Generic;

namespace WelbeTra.Dto.Seller
{
    public class SellerLoggedInDto
    {
        /// <summary>
        /// Creates Permission empty so lookups and adds work before any entries are loaded.
        /// </summary>
        public SellerLoggedInDto()
        {
            this.Permission = new Dictionary<int, bool>();
        }
        public int Id { get; set; }
        public string LName { get; set; }
        public string FName { get; set; }
        public Dictionary<int, bool> Permission { get; set; }
        public AuthorizeCall AuthorizeCall { get; set; }
    }
}
