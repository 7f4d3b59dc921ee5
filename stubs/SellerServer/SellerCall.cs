// Stand-in for the seller web service, which cannot be had here: one decrypted request as a handler gets it.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;
using WelbeTra.Dto.Common;

namespace SellerServer
{
    public class SellerCall
    {
        /// <summary>
        /// The server's data. Handlers run one at a time (the dispatcher holds the data's lock).
        /// </summary>
        public SellerData Data { get; set; }

        /// <summary>
        /// The decrypted body: JSON for most calls; "Salam", a mobile number or id digits for the others.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// The decrypted Authorize header (JSON of an AuthorizeCall) of the two-text calls, else null.
        /// </summary>
        public string AuthorizeText { get; set; }

        public T Read<T>() => JsonConvert.DeserializeObject<T>(Text);

        public JToken ReadToken() => JToken.Parse(Text);

        public AuthorizeCall ReadAuthorize() =>
            AuthorizeText == null ? null : JsonConvert.DeserializeObject<AuthorizeCall>(AuthorizeText);

        /// <summary>
        /// The seller these credentials belong to, or null.
        /// </summary>
        public SellerAccount CheckAuthorize(AuthorizeCall authorizeCall)
        {
            if (authorizeCall == null)
                return null;

            return Data.Sellers.FirstOrDefault(s => s.User == authorizeCall.User && s.Pass == authorizeCall.Pass);
        }
    }
}
