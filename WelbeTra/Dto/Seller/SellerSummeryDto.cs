/*
 * Summarizes one seller's name, account code, address and phone numbers, with Lat and Long as
 * nullable doubles so a seller may have no location.
 */
namespace WelbeTra.Dto.Seller
{
    public class SellerSummeryDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string AccCode { get; set; }
        public string Address { get; set; }
        public string Tel { get; set; }
        public string Mobile { get; set; }
        public double? Lat { get; set; }
        public double? Long { get; set; }
    }
}
