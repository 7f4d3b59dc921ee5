/*
 * Exposes a caller-supplied list of product items through a bindable ObservableCollection that is
 * built synchronously in the constructor. LoadItems copies the list into a new collection, whose
 * setter raises PropertyChanged, and then raises LoadDataCompleted with the item count.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BrilaVel.Library;
using WelbeTra.Dto.Seller.Product;

namespace BrilaVel.ViewModel.Product
{
    /// <summary>
    /// Wraps a list the caller already holds; nothing is fetched from a server.
    /// </summary>
    public class SellerProductItemWithCatViewModel : INotifyPropertyChanged
    {
        #region Fields


        #endregion

        #region Ctor

        public SellerProductItemWithCatViewModel(List<SellerProductItemWithCatDto> sellerProductItemWithCatDtos)
        {
            // Placeholder collection, replaced by LoadItems in the next step.
            SellerProductItemWithCatDtoCollection = new ObservableRangeCollection<SellerProductItemWithCatDto>();

            // Runs synchronously, so the collection is already filled when the constructor
            // returns. A null list throws from the ObservableCollection constructor, so callers
            // must pass a list, even an empty one.
            LoadItems(sellerProductItemWithCatDtos);
        }

        #endregion

        #region Viewmodel


        #region Collection

        private ObservableCollection<SellerProductItemWithCatDto> _sellerProductItemWithCatDtoCollection =
            new ObservableCollection<SellerProductItemWithCatDto>();
        public ObservableCollection<SellerProductItemWithCatDto> SellerProductItemWithCatDtoCollection
        {
            get => _sellerProductItemWithCatDtoCollection;
            set
            {
                _sellerProductItemWithCatDtoCollection = value;
                OnPropertyChanged(nameof(SellerProductItemWithCatDtoCollection));
            }
        }
        #endregion


        #endregion

        #region INotifyPropertyChanged Members Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region EventHandler Events


        public event EventHandler<int> LoadDataCompleted;
        #endregion



        #region Data To Server

        private void LoadItems(List<SellerProductItemWithCatDto> productItemWithCatDtos)
        {
            // The new collection copies the element references. Adding to or removing from the
            // caller's List later does not change it, but the items themselves are shared.
            SellerProductItemWithCatDtoCollection = new ObservableCollection<SellerProductItemWithCatDto>(productItemWithCatDtos);

            // The count equals the list length, e.g. 3 items give 3.
            LoadDataCompleted?.Invoke(this, productItemWithCatDtos.Count);
        }
        #endregion




        #region EventCaller

        /// <summary>
        /// CallerMemberName fills in the caller's name when no name is passed; the setter passes
        /// nameof explicitly.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
