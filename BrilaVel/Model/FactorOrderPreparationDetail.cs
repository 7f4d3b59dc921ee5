/*
 * Keeps one line item's ids, counts, price, name, image, item list and description texts for a
 * bound view. Setting Description or IsAvailable raises PropertyChanged. Description also
 * re-raises HasDescription, since that flag is derived from it. All other members are
 * auto-properties or derived getters without notification.
 */
namespace BrilaVel.Model
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using BrilaVel.Annotations;

    public class FactorOrderPreparationDetail : INotifyPropertyChanged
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
        /// Recomputed from Items on every access; ["s","m"] becomes "s,m" and [] becomes "". Items
        /// needs to be assigned before any binding reads this.
        /// </summary>
        public string ItemsStr { get { return string.Join(",", Items.ToArray()); } }

        public string Description
        {
            get => _description;
            set
            {
                _description = value;
                OnPropertyChanged();
                // Listeners bound to HasDescription would otherwise never refresh, because that
                // getter is only re-read after a change notification.
                OnPropertyChanged(nameof(HasDescription));
            }
        }

        public bool HasDescription => !string.IsNullOrWhiteSpace(Description);

      
       
        public string CustomerDescription { get; set; }

        /// <summary>
        /// Whitespace-only customer text such as "\t" is treated the same as none, so the result is
        /// false.
        /// </summary>
        public bool HasCustomerDescription => !string.IsNullOrWhiteSpace(CustomerDescription);

     
        public bool HasSupportDescription => !string.IsNullOrWhiteSpace(SupportDescription);

        public string SupportDescription { get; set; }


        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public bool IsAvailable
        {
            get => _isAvailable;
            set
            {
                _isAvailable = value;
                // Raised with the name "IsAvailable", supplied by CallerMemberName.
                OnPropertyChanged();
            }
        }
    }
}
