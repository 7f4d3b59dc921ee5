/*
 * Adds many items to an observable collection but raises change notifications only once, so a
 * bound list redraws once per batch rather than once per item.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace BrilaVel.Library
{
    /// <summary>
    /// An ObservableCollection that adds a page of items with one change notification.
    /// </summary>
    public class ObservableRangeCollection<T> : ObservableCollection<T>
    {
        public void AddRange(IEnumerable<T> collection)
        {
            // Adding through the inner Items list raises no per-item events; an empty collection
            // still raises the three notifications below.
            foreach (var item in collection)
                Items.Add(item);

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            // Reset carries no items, so listeners reread the whole list.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
