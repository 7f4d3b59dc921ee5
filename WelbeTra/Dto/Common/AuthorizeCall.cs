namespace WelbeTra.Dto.Common
{
    /// <summary>
    /// The seller's credentials, sent with every call that needs a signed-in seller.
    /// </summary>
    public class AuthorizeCall
    {
        public string User { get; set; }
        public string Pass { get; set; }
    }
}
