/*
 * Holds one change row from an order factor's item history as flat values. DateTime here is
 * preformatted text rather than a DateTime, so it cannot be compared or sorted as a time.
 */
namespace WelbeTra.Dto.FactorOrder
{
    public class FactorOrderEventDetailDto
    {
        public int Id { get; set; }

        public int FactorId { get; set; }

        public string ShopName { get; set; }

        public string OperatorName { get; set; }


        public string DateTime { get; set; }
        public string ProductName { get; set; }
        public int Price { get; set; }
        public int Off { get; set; }
        public int Count { get; set; }
        public string PlusMinus { get; set; }
    }
}
