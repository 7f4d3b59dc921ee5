/*
 * Plain data for one factor line under preparation; the class raises no PropertyChanged, so
 * bindings pick up its values only when they read them.
 */
namespace BrilaVel.Model
{
    /// <summary>
    /// One line of a factor under preparation, shown read-only.
    /// </summary>
    public class FactorProductPreparationDetail
    {
        public int Id { get; set; }

        public int ProductId { get; set; }

        public int Fie { get; set; }

        public int Price { get; set; }

        public int Count { get; set; }

        public int Score { get; set; }

        public string Name { get; set; }
        public string Image { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// These flags are derived on each read; any null, empty or white-space-only text makes
        /// them false, e.g. "\t" gives false.
        /// </summary>
        public bool HasDescription => !string.IsNullOrWhiteSpace(Description);
        public string CustomerDescription { get; set; }
        public bool HasCustomerDescription => !string.IsNullOrWhiteSpace(CustomerDescription);
        public bool HasSupportDescription => !string.IsNullOrWhiteSpace(SupportDescription);

        public string SupportDescription { get; set; }
    }
}
