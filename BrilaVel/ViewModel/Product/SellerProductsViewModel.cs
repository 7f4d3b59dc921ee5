/*
 * Pages through the active seller's products for one search description, appending each page of up
 * to 20 items to a single range collection. The constructor normalizes the caller DTO: null
 * becomes a new instance and CatId 0 becomes null. It then starts loading page 1 without awaiting
 * and creates LoadMoreItemsCommand. Each command run advances the shared _page counter and awaits
 * the next page, with IsBusy keeping loads from overlapping. GetDataFromServer refreshes ShopId
 * and the authorization value on the shared caller DTO for every request, wraps it in a PagingDto,
 * and on success appends the results and raises LoadDataCompleted with that page's count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Acr.UserDialogs;
using BrilaVel.Library;
using BrilaVel.Model.Products;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;
using Xamarin.Forms;

namespace BrilaVel.ViewModel.Product
{
    public class SellerProductsViewModel : INotifyPropertyChanged
    {
        #region Fields


        /// <summary>
        /// One DTO instance is reused for every page request; GetDataFromServer overwrites its
        /// ShopId and AuthorizeCall each time.
        /// </summary>
        private readonly ProductSearchForSellerDto _sellerProductsCaller;
        public Command<object> LoadMoreItemsCommand { get; set; }

        private bool _isBusy;
        private readonly int _count = 20;
        /// <summary>
        /// Current page, starting at 1; LoadMoreItems increments it before each request, so the
        /// first scroll load asks for page 2.
        /// </summary>
        private int _page = 1;
        private ObservableRangeCollection<SellerProduct> _productSearchDtoCollection =
            new ObservableRangeCollection<SellerProduct>();

        #endregion

        #region Ctor

        public SellerProductsViewModel(ProductSearchForSellerDto sellerProductsCaller)
        {
            // A missing caller DTO becomes an empty one, so the field is never null.
            if (sellerProductsCaller == null)
                sellerProductsCaller = new ProductSearchForSellerDto();

            _sellerProductsCaller = sellerProductsCaller;

            // CatId 0 is the id of the leading entry in SellerProductCatsViewModel; it becomes
            // null so the request carries no category id.
            if (_sellerProductsCaller.CatId == 0)
                _sellerProductsCaller.CatId = null;

            ProductSearchDtoCollection = new ObservableRangeCollection<SellerProduct>();

            // The returned Task is discarded; page 1 loads in the background while the constructor
            // goes on to create the command.
            GetDataFromServer(_page, _count);

            LoadMoreItemsCommand = new Command<object>(LoadMoreItems);
        }

        #endregion

        #region Viewmodel


        #region Collection

        /// <summary>
        /// The setter notifies only when a new collection is assigned; later pages reach the view
        /// through AddRange on the same instance.
        /// </summary>
        public ObservableRangeCollection<SellerProduct> ProductSearchDtoCollection
        {
            get => _productSearchDtoCollection;
            set  
            {
                _productSearchDtoCollection = value;
                OnPropertyChanged(nameof(ProductSearchDtoCollection));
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

        #region EventHandler Events


        public event EventHandler<int> LoadDataCompleted;
        #endregion

        #region Command Methods

        private async void LoadMoreItems(object obj)
        {
            // IsBusy prevents a second scroll event from firing and overlapping your loaded count.
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;

                _page++;

                // Exceptions from the load are swallowed by the empty catch. The finally block
                // still clears IsBusy, so later scroll events can load again.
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

            // An active seller summary is required, because its Id is read directly.
            _sellerProductsCaller.ShopId = AppUtility.GetActiveSellerSummery().Id;
            _sellerProductsCaller.AuthorizeCall = AppUtility.GetAuthorizeCall();

            // For example, the third page is sent as Page 3 with PageCount 20, and the caller DTO
            // travels as ExtraData.
            var pagingDto = new PagingDto() { ExtraData = _sellerProductsCaller, PageCount = count, Page = page };


            var progressDialog = dialog.Loading(title: "بارگذاری..");
            var productResult = await App.ServiceManager.GetSellerProductsNewAsync(pagingDto);
            progressDialog?.Hide(); progressDialog?.Dispose();

            if (productResult == null || !productResult.Status)
                return;

            var productSearchDto = AppUtility.Deserialize<List<SellerProduct>>(productResult.ReturnData.ToString());

            // AddRange appends to the existing collection, so earlier pages remain; two full pages
            // give 40 items.
            ProductSearchDtoCollection.AddRange(productSearchDto);

            // Only this page's count is reported, e.g. 20, or fewer on the last page.
            LoadDataCompleted?.Invoke(this, productSearchDto.Count);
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
