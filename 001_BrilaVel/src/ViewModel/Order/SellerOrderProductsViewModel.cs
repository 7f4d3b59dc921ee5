using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Acr.UserDialogs;
using BrilaVel.Library;
using BrilaVel.Model.Orders;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;
using Xamarin.Forms;

namespace BrilaVel.ViewModel.Order
{
    /// <summary>
    /// Loads the active shop's order products of one group, 20 per page, appending each page to one
    /// collection.
    /// </summary>
    public class SellerOrderProductsViewModel : INotifyPropertyChanged
    {
        #region Fields

        private readonly int? _catId;
        public Command<object> LoadMoreItemsCommand { get; set; }

        private bool _isBusy;
        private readonly int _count = 20;
        private int _page = 1;
        private ObservableRangeCollection<SellerOrderProduct> _sellerOrderProductCollection =
            new ObservableRangeCollection<SellerOrderProduct>();

        #endregion

        #region Ctor

        public SellerOrderProductsViewModel(int? catId)
        {
            // The Id 0 group entry added by SellerOrderProductCatsViewModel is sent as null, meaning
            // no group filter.
            _catId = catId == 0 ? null : catId;

            SellerOrderProductCollection = new ObservableRangeCollection<SellerOrderProduct>();

            // Not awaited, so the first page arrives after the constructor returns.
            GetDataFromServer(_page, _count);

            LoadMoreItemsCommand = new Command<object>(LoadMoreItems);
        }

        #endregion

        #region Viewmodel

        #region Collection

        public ObservableRangeCollection<SellerOrderProduct> SellerOrderProductCollection
        {
            get => _sellerOrderProductCollection;
            set
            {
                _sellerOrderProductCollection = value;
                OnPropertyChanged(nameof(SellerOrderProductCollection));
            }
        }
        #endregion

        #region Bool

        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                _isBusy = value;
                OnPropertyChanged("IsBusy");
            }
        }
        #endregion

        #endregion

        #region INotifyPropertyChanged Members Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Command Methods

        private async void LoadMoreItems(object obj)
        {
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;
                _page++;
                await GetDataFromServer(_page, _count);
            }
            catch
            {
                //error
            }
            finally
            {
                IsBusy = false;
            }
        }

        #endregion

        #region Data To Server
        private async Task GetDataFromServer(int page, int count)
        {
            var dialog = AppUtility.GetDialog();

            var sellerOrderProductCallerDto = new SellerOrderProductCallerDto()
            {
                AuthorizeCall = AppUtility.GetAuthorizeCall(),
                ShopId = AppUtility.GetActiveSellerSummery().Id,
                CatId = _catId
            };

            var pagingDto = new PagingDto() { ExtraData = sellerOrderProductCallerDto, PageCount = count, Page = page };

            var progressDialog = dialog.Loading(title: "بارگذاری..");
            var productResult = await App.ServiceManager.GetSellerOrderProductsAsync(pagingDto);
            progressDialog?.Hide(); progressDialog?.Dispose();

            if (productResult == null || !productResult.Status)
                return;

            var sellerOrderProducts = AppUtility.Deserialize<List<SellerOrderProduct>>(productResult.ReturnData.ToString());

            SellerOrderProductCollection.AddRange(sellerOrderProducts);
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
