namespace WelbeTra.Dto.Seller
{
    /// <summary>
    /// Ledger header: the account holder and the account code.
    /// </summary>
    public class AccKardexDto
    {
        public string Description { get; set; }
        public string FullName { get; set; }
        public string Mobile { get; set; }
        public string Code { get; set; }
    }
}
