/*
 * Holds one state-change entry of a product factor, with the user, a comment and a date already
 * formatted as text.
 */
namespace WelbeTra.Dto.FactorProduct
{
    public class FactorProductEventDto
    {
        public int Id { get; set; }

        public int FactorId { get; set; }

        public string State { get; set; }

        public string User { get; set; }


        public string DateTime { get; set; }

        public string Comment { get; set; }
    }
}
