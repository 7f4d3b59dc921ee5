/*
 * Fetches the product groups of the active shop's orders a single time, right after construction,
 * and exposes them for binding with a catch-all entry first. The constructor starts the load
 * without awaiting it; after yielding, the load reads the active shop, shows a loading dialog
 * around the service call, deserializes the returned groups, prepends the Id 0 entry, replaces the
 * bound collection and reports the count through LoadDataCompleted. A missing shop or a failed
 * call ends the load quietly, so the collection stays empty and no event is raised.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Acr.UserDialogs;
using BrilaVel.Library;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.Order
{
    /// <summary>
    /// Loads the active shop's order product groups once and puts an extra entry "همه" with Id 0 at
    /// index 0.
    /// </summary>
    public class SellerOrderProductCatsViewModel : INotifyPropertyChanged
    {
        #region Ctor

        public SellerOrderProductCatsViewModel()
        {
            // The async void load keeps running after the constructor has returned; nothing here
            // waits for it.
            GetDataFromServer();
        }

        #endregion

        #region Collection

        private ObservableCollection<SellerOrderProductCatDto> _sellerOrderProductCatDtoCollection =
            new ObservableCollection<SellerOrderProductCatDto>();
        public ObservableCollection<SellerOrderProductCatDto> SellerOrderProductCatDtoCollection
        {
            get => _sellerOrderProductCatDtoCollection;
            set
            {
                _sellerOrderProductCatDtoCollection = value;
                // Replacing the whole instance, not editing it, is the change this notification
                // tells bindings about.
                OnPropertyChanged("SellerOrderProductCatDtoCollection");
            }
        }
        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Carries the number of entries bound, including the added one: five groups from the
        /// service give 6.
        /// </summary>
        public event EventHandler<int> LoadDataCompleted;

        #endregion

        #region Data To Server
        private async void GetDataFromServer()
        {
            // Yields first, so LoadDataCompleted comes after the page has subscribed.
            await Task.Yield();
            var dialog = AppUtility.GetDialog();

            var sellerSymmery = AppUtility.GetActiveSellerSummery();
            // Without an active shop nothing is requested and LoadDataCompleted never fires.
            if (sellerSymmery == null)
                return;
            var sellerOrderProductCatCallerDto = new SellerOrderProductCatCallerDto()
            {
                AuthorizeCall = AppUtility.GetAuthorizeCall(),
                ShopId = sellerSymmery.Id
            };

            var progressDialog = dialog.Loading(title: "بارگذاری..");
            var catResult = await App.ServiceManager.GetSellerOrderProductCatsAsync(sellerOrderProductCatCallerDto);
            // The dialog is closed before the result is checked, so it goes away on a failed call
            // too.
            progressDialog?.Hide(); progressDialog?.Dispose();

            if (catResult == null || !catResult.Status)
                return;

            var sellerOrderProductCatDtos = AppUtility.Deserialize<List<SellerOrderProductCatDto>>(catResult.ReturnData.ToString());

            // SellerOrderProductsViewModel turns CatId 0 into null, so picking this entry asks for
            // the order products of every group.
            sellerOrderProductCatDtos.Insert(0, new SellerOrderProductCatDto
            {
                Id = 0,
                Title = "همه"
            });

            SellerOrderProductCatDtoCollection = new ObservableCollection<SellerOrderProductCatDto>(sellerOrderProductCatDtos);

            LoadDataCompleted?.Invoke(this, sellerOrderProductCatDtos.Count);
        }
        #endregion

        #region EventCaller

        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
