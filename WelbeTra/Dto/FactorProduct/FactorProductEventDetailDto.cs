/*
 * Holds one change row from a product factor's item history. It matches the order variant except
 * that it has no Off amount, and its DateTime is also preformatted text.
 */
namespace WelbeTra.Dto.FactorProduct
{
    public class FactorProductEventDetailDto
    {
        public int Id { get; set; }

        public int FactorId { get; set; }

        public string ShopName { get; set; }

        public string OperatorName { get; set; }


        public string DateTime { get; set; }
        public string ProductName { get; set; }
        public int Price { get; set; }
        public int Count { get; set; }
        public string PlusMinus { get; set; }
    }
}
