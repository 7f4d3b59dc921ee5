/*
 * Reports two separate flags: one for new order factors and one for new product factors.
 */
namespace WelbeTra.Dto.Seller
{
    public class HasNewFactorsDto
    {
        public bool HasNewOrderFactors { get; set; }
        public bool HasNewProductFactors { get; set; } 
    }
}
