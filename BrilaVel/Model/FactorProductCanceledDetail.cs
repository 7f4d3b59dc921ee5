/*
 * Holds one product line's ids, integer amounts, name, image, item list, description texts and a
 * free-text CancelType for a bindable view. It is keyed by ProductId rather than an order-line id.
 * PropertyChanged is raised only when Description or IsAvailable is assigned. Description also
 * notifies HasDescription.
 */
namespace BrilaVel.Model
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using BrilaVel.Annotations;

    public class FactorProductCanceledDetail : INotifyPropertyChanged
    {        
        private bool _isAvailable;
        private string _description;
   
        public int Id { get; set; }

        public int FactorId { get; set; }

        public int ProductId { get; set; }
     
        public int Fie { get; set; }

        public int Price { get; set; }
  
        public int Count { get; set; }

        public int CountSupplied { get; set; }

        public int Score { get; set; }

        public string Name { get; set; }
        public string Image { get; set; }
        public string CancelType { get; set; }
        public List<string> Items { get; set; }
        /// <summary>
        /// Joins Items with "," on every read, so ["x","y"] yields "x,y" and an empty list yields
        /// "". Reading it while Items is null is not possible.
        /// </summary>
        public string ItemsStr { get { return string.Join(",", Items.ToArray()); } }

        public string Description
        {
            get => _description;
            set
            {
                _description = value;
                OnPropertyChanged();
                // A second notification is needed because HasDescription depends on Description
                // but is not stored, so bindings would otherwise miss its change.
                OnPropertyChanged(nameof(HasDescription));
            }
        }

        /// <summary>
        /// Null, "" and whitespace-only strings all give false here and in the two checks below.
        /// </summary>
        public bool HasDescription => !string.IsNullOrWhiteSpace(Description);
        public string CustomerDescription { get; set; }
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
                OnPropertyChanged();
            }
        }
    }
}
