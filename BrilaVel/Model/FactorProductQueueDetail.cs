/*
 * Holds one line of a queued factor on the page where the seller answers it. Description and
 * IsAvailable store into backing fields and raise PropertyChanged on every set, even when the
 * value is unchanged. Setting Description also raises HasDescription, which is derived from it.
 * The other properties raise nothing, so changing them after binding is not seen.
 */
namespace BrilaVel.Model
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using BrilaVel.Annotations;

    /// <summary>
    /// One line of a factor in the queue. Description and IsAvailable are the seller's answer and
    /// raise PropertyChanged; IsEditable says whether the seller may still change them.
    /// </summary>
    public class FactorProductQueueDetail : INotifyPropertyChanged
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
        public List<string> Items { get; set; }
        /// <summary>
        /// Joins Items with commas and no spaces, e.g. ["red", "XL"] gives "red,XL" and an empty
        /// list gives an empty string. Items must be set first, as reading this with a null list
        /// throws.
        /// </summary>
        public string ItemsStr { get { return string.Join(",", Items.ToArray()); } }

        public string Description
        {
            get => _description;
            set
            {
                _description = value;
                OnPropertyChanged();
                // HasDescription has no setter of its own, so this is its only change notice;
                // without it, a binding on it would keep its first value.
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

        /// <summary>
        /// IsEditable raises no notice, so it has to be set before the item is bound.
        /// </summary>
        public bool IsEditable { get; set; }
    }
}
