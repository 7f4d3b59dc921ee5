/*
 * Holds a user with id and name parts, the caller's AuthorizeCall, and a Permission map from int
 * keys to bool.
 */
using WelbeTra.Dto.Common;
using System.Collections.Generic;

namespace WelbeTra.Dto.Delivery.Common
{
    public class UserDeliveryDto
    {
        public UserDeliveryDto()
        {
            Permission = new Dictionary<int, bool>();
        }

        public int Id { get; set; }
        public string LName { get; set; }
        public string FName { get; set; }
        /// <summary>
        /// Permission starts empty. Dictionary.Add throws on a duplicate key, while the indexer
        /// overwrites the existing value.
        /// </summary>
        public Dictionary<int, bool> Permission { get; set; }

        public AuthorizeCall AuthorizeCall { get; set; }
    }
}
