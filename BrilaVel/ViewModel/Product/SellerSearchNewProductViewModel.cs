/*
 * Searches products by a title string and pages through the results, 20 per request, appending
 * each page to one range collection. The constructor stores the title, starts page 1 without
 * awaiting, then creates LoadMoreItemsCommand. That command increments _page and awaits the next
 * page, guarded by IsBusy. Unlike the seller-products loader, each request holds only the title,
 * page and count, with no shop id or authorization value, and no loading dialog is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Acr.UserDialogs;
using BrilaVel.Library;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Products;
using WelbeTra.Dto.Seller.Product;
using Xamarin.Forms;

namespace BrilaVel.ViewModel.Product
{
    public class SellerSearchNewProductViewModel : INotifyPropertyChanged
    {
        #region Fields

        public Command<object> LoadMoreItemsCommand { get; set; }

        private bool _isBusy;
        /// <summary>
        /// Fixed at construction, so every page searches the same title.
        /// </summary>
        private readonly string _title;
        /// <summary>
        /// Page size sent as Count on every request.
        /// </summary>
        private readonly int _count = 20;
        /// <summary>
        /// Starts at 1 and is incremented before each scroll load, so the first scroll asks for
        /// page 2.
        /// </summary>
        private int _page = 1;
        private ObservableRangeCollection<SearchProductDto> _searchProductDtoCollection =
            new ObservableRangeCollection<SearchProductDto>();


        #endregion

        #region Ctor

        public SellerSearchNewProductViewModel(string title)
        {
            _title = title;
            // An empty collection is set so bindings have a list before the first page is
            // appended.
            SearchProductDtoCollection = new ObservableRangeCollection<SearchProductDto>();

            // Not awaited; the load yields first, so the first page arrives after the constructor returns.
            GetDataFromServer(_page, _count);

            LoadMoreItemsCommand = new Command<object>(LoadMoreItems);
        }

        #endregion

        #region Viewmodel


        #region Collection

        /// <summary>
        /// The setter notifies only on replacement; pages are appended in place with AddRange.
        /// </summary>
        public ObservableRangeCollection<SearchProductDto> SearchProductDtoCollection
        {
            get => _searchProductDtoCollection;
            set
            {
                _searchProductDtoCollection = value;
                OnPropertyChanged(nameof(SearchProductDtoCollection));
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

                // Exceptions from the search are swallowed by the empty catch, and finally still
                // clears IsBusy.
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
            await Task.Yield();

            var dialog = AppUtility.GetDialog();

            // Title, Count and Page are the only request values, e.g. Page 2, Count 20 for the
            // first scroll.
            var sellerProductSearchCaller = new SellerProductSearchCaller()
            {
                Title = _title,
                Count = count,
                Page = page,
            };

            // Awaited without a loading dialog, unlike the other paged loaders.
            var productResult = await App.ServiceManager.SellerSearchProductAsync(sellerProductSearchCaller);

            // A null result or a false Status leaves the collection as it is and raises no event.
            if (productResult == null || !productResult.Status)
                return;

            var searchProductDto = AppUtility.Deserialize<List<SearchProductDto>>(productResult.ReturnData.ToString());

            // Appends, so results from earlier pages stay in the list.
            SearchProductDtoCollection.AddRange(searchProductDto);

            // Reports this page's count only, e.g. 20, or fewer on the last page.
            LoadDataCompleted?.Invoke(this, searchProductDto.Count);
        }

        #endregion

        #region EventCaller

        /// <summary>
        /// CallerMemberName fills in the caller's name when no name is passed; the setters pass
        /// names explicitly.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
