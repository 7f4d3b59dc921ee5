namespace WelbeTra.Dto.Seller
{
    /// <summary>
    /// One ledger row. Date is the display text; ColorHex colours the amount, e.g. "#FF0000".
    /// </summary>
    public class AccKardexItemDto
    {
        public int Row { get; set; }
        public string Date { get; set; }
        public string Description1 { get; set; }
        public string Description2 { get; set; }
        public string DescriptionFull { get; set; }
        public long BedBes { get; set; }
        public long Balance { get; set; }
        public string ColorHex { get; set; }
    }
}
