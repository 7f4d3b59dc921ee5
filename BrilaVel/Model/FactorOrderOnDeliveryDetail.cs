/*
 * Stores the display data for one line item and notifies bound views when Description or
 * IsAvailable is set. The three Has… flags are read-only checks over the description strings. Only
 * HasDescription is re-announced, and only when Description changes.
 */
namespace BrilaVel.Model
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using BrilaVel.Annotations;

    public class FactorOrderOnDeliveryDetail : INotifyPropertyChanged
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
        /// Comma-joins Items on each read; a single item "x" gives "x" with no comma. Items must
        /// not be null when this is read.
        /// </summary>
        public string ItemsStr { get { return string.Join(",", Items.ToArray()); } }

        public string Description
        {
            get => _description;
            set
            {
                _description = value;
                OnPropertyChanged();
                // HasDescription has no backing field, so this explicit notification is the only
                // way bindings learn that it may have flipped.
                OnPropertyChanged(nameof(HasDescription));
            }
        }

        public bool HasDescription => !string.IsNullOrWhiteSpace(Description);
        public string CustomerDescription { get; set; }
        /// <summary>
        /// These return true only when the text has at least one non-whitespace character; null
        /// gives false.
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
                // Only IsAvailable itself is announced, because no computed property here depends
                // on it.
                OnPropertyChanged();
            }
        }
    }
}
