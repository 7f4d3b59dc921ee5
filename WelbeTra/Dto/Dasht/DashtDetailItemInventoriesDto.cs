/*
 * Pairs an ItemRef and a StockeRef with the quantity held, stored as a double.
 */
namespace WelbeTra.Dto.Dasht
{
    public class DashtDetailItemInventoriesDto
    {
        public int ItemRef { get; set; }
        public int StockeRef { get; set; }
        public double Qunatity { get; set; }
    }
}
