/*
 * Loads the active seller's product categories once from the service and exposes them as a
 * bindable collection, headed by an extra entry whose Id is 0. The constructor starts an unawaited
 * async load. After yielding, the load reads the active seller summary, calls the categories
 * service while a loading dialog is shown, deserializes the returned data and assigns a new
 * collection, which raises PropertyChanged so bindings pick it up. LoadDataCompleted then reports
 * the entry count, including the added entry. If there is no active seller, or the call fails, the
 * collection stays empty and no completion event is raised.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Acr.UserDialogs;
using BrilaVel.Library;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;
using Xamarin.Forms;

namespace BrilaVel.ViewModel.Product
{
    public class SellerProductCatsViewModel : INotifyPropertyChanged
    {
        #region Fields


        #endregion

        #region Ctor

        public SellerProductCatsViewModel()
        {
            // An empty collection is set first so bindings have a non-null list until the load
            // assigns the real one.
            SellerProductCatsDtoCollection = new ObservableRangeCollection<SellerProductCatsDto>();

            // Fire-and-forget: the constructor returns as soon as the load yields, before any data
            // has arrived.
            GetDataFromServer();
        }

        #endregion

        #region Viewmodel



        #region Collection

        private ObservableCollection<SellerProductCatsDto> _sellerProductCatsDtoCollection =
            new ObservableCollection<SellerProductCatsDto>();
        public ObservableCollection<SellerProductCatsDto> SellerProductCatsDtoCollection
        {
            get => _sellerProductCatsDtoCollection;
            set
            {
                _sellerProductCatsDtoCollection = value;
                OnPropertyChanged("SellerProductCatsDtoCollection");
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
        private async void GetDataFromServer()
        {
            // Yields first, so LoadDataCompleted comes after the page has subscribed.
            await Task.Yield();

            var dialog = AppUtility.GetDialog();

            var sellerSymmery = AppUtility.GetActiveSellerSummery();
            // Without an active seller summary there is no ShopId to send, so the load stops here,
            // leaving the collection empty and raising no event.
            if (sellerSymmery == null)
                return;
            var productSearchForSellerDto = new ProductSearchForSellerDto()
            {
                ShopId = sellerSymmery.Id,
                AuthorizeCall = AppUtility.GetAuthorizeCall(),
                CatId = null,
            };


            var progressDialog = dialog.Loading(title: "بارگذاری..");
            var productResult = await App.ServiceManager.GetSellerProductCatsAsync(productSearchForSellerDto);
            progressDialog?.Hide(); progressDialog?.Dispose();

            // A null result or a false Status ends the load without touching the collection or
            // raising LoadDataCompleted.
            if (productResult == null || !productResult.Status)
                return;

            var sellerProductCatsDto = AppUtility.Deserialize<List<SellerProductCatsDto>>(productResult.ReturnData.ToString());

            // The entry is inserted at index 0 so it heads the list. SellerProductsViewModel turns
            // CatId 0 into null, so selecting this entry sends no category id. For example, 5
            // server categories give 6 entries.
            sellerProductCatsDto.Insert(0, new SellerProductCatsDto
            {
                Id = 0,
                Title = "همه"
            });

            // A new collection is assigned rather than filling the existing one, because only the
            // setter raises PropertyChanged for the view.
            SellerProductCatsDtoCollection = new ObservableCollection<SellerProductCatsDto>(sellerProductCatsDto);

            // The count includes the inserted entry, e.g. 6 for 5 server categories.
            LoadDataCompleted?.Invoke(this, sellerProductCatsDto.Count);
        }
        #endregion




        #region EventCaller

        /// <summary>
        /// CallerMemberName fills in the caller's name when no name is passed; the collection
        /// setter passes its name explicitly.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
