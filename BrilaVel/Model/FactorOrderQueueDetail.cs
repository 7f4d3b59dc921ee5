/*
 * Represents one line item's ids, integer amounts, name, image, item list and description texts
 * for binding. Unlike the other line-item models, it has an IsEditable flag. Change notifications
 * are raised only from the Description and IsAvailable setters. Description also triggers a
 * refresh of HasDescription.
 */
namespace BrilaVel.Model
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using BrilaVel.Annotations;

    public class FactorOrderQueueDetail : INotifyPropertyChanged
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
        /// Produces a comma-separated string from Items each time it is read; ["1","2"] gives
        /// "1,2". Items must hold a list, even an empty one, before this is read.
        /// </summary>
        public string ItemsStr { get { return string.Join(",", Items.ToArray()); } }

        public string Description
        {
            get => _description;
            set
            {
                _description = value;
                OnPropertyChanged();
                // The derived HasDescription is re-announced so that a bound view re-evaluates it
                // against the new text.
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
        /// A plain auto-property, so changing it after binding raises no PropertyChanged and bound
        /// views will not see the new value.
        /// </summary>
        public bool IsEditable { get; set; }
    }
}
