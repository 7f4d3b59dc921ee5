/*
 * Holds one line item's values (ids, integer amounts, name, image, a list of text items and three
 * description texts) as an object a UI can bind to. Only Description and IsAvailable raise
 * PropertyChanged. Every other property is a plain auto-property, so changing it after binding
 * does not refresh listeners.
 */
namespace BrilaVel.Model
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using BrilaVel.Annotations;

    public class FactorOrderCanceledDetail : INotifyPropertyChanged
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
        /// Joins Items with commas: ["red","large"] gives "red,large", and an empty list gives an
        /// empty string. Items must be assigned before this is read.
        /// </summary>
        public string ItemsStr { get { return string.Join(",", Items.ToArray()); } }

        public string Description
        {
            get => _description;
            set
            {
                _description = value;
                // HasDescription is computed from Description and has no setter of its own, so it
                // is announced here. Without this second call, a bound HasDescription would keep
                // showing its old value.
                OnPropertyChanged();
                OnPropertyChanged(nameof(HasDescription));
            }
        }

        public string CustomerDescription { get; set; }
        /// <summary>
        /// Null, empty or whitespace-only text all count as absent, so "  " gives false.
        /// </summary>
        public bool HasCustomerDescription => !string.IsNullOrWhiteSpace(CustomerDescription);
        public bool HasSupportDescription => !string.IsNullOrWhiteSpace(SupportDescription);

        public string SupportDescription { get; set; }

        public bool HasDescription => !string.IsNullOrWhiteSpace(Description);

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
