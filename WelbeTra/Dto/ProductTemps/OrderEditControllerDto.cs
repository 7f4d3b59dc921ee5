/*
 * Carries an approve or reject decision for one order edit, keyed by OrderId.
 */
namespace WelbeTra.Dto.ProductTemps
{
    public class OrderEditControllerDto
    {
        public bool IsApprove { get; set; }
        public int OrderId { get; set; }
    }
}
