/*
 * Carries one line item's ids, integer amounts, name, image, item list and description texts for
 * display. PropertyChanged fires for Description, HasDescription and IsAvailable. The remaining
 * values are plain auto-properties, so they are expected to be filled before the object is bound.
 */
namespace BrilaVel.Model
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using BrilaVel.Annotations;

    public class FactorOrderFinalSaleDetail : INotifyPropertyChanged
    {        
        private bool _isAvailable;
        private string _description;
   
        public int Id { get; set; }

        public int FactorId { get; set; }

        public int ProductOrderId { get; set; }
     
        public int Fie { get; set; }

        public int Price { get; set; }
  
        public int Count { get; set; }

        public int CountSupplied { get; set; }

        public int Score { get; set; }

        public string Name { get; set; }
        public string Image { get; set; }
        public List<string> Items { get; set; }
        /// <summary>
        /// Built fresh from Items on every read by joining with ","; ["a","b","c"] yields "a,b,c".
        /// A null Items list cannot be joined, so Items must be set first.
        /// </summary>
        public string ItemsStr { get { return string.Join(",", Items.ToArray()); } }

        public string Description
        {
            get => _description;
            set
            {
                _description = value;
                // Setting Description also changes the result of HasDescription, so listeners are
                // told about both names.
                OnPropertyChanged();
                OnPropertyChanged(nameof(HasDescription));
            }
        }

        public bool HasDescription => !string.IsNullOrWhiteSpace(Description);

        public string CustomerDescription { get; set; }
        public bool HasCustomerDescription => !string.IsNullOrWhiteSpace(CustomerDescription);
        public bool HasSupportDescription => !string.IsNullOrWhiteSpace(SupportDescription);

        public string SupportDescription { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // When no name is passed, CallerMemberName fills in the calling property's name. The
            // null-conditional call skips raising when nothing is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public bool IsAvailable
        {
            get => _isAvailable;
            set
            {
                _isAvailable = value;
                OnPropertyChanged();
            }
        }
    }
}
