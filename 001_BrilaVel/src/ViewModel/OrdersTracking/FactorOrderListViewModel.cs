using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Acr.UserDialogs;
using BrilaVel.Library;
using WelbeTra.Dto.Common;
using Xamarin.Forms;

namespace BrilaVel.ViewModel.OrdersTracking
{
    /// <summary>
    /// Loads the active shop's order factors of one stage, 20 per page, appending each page to one
    /// collection. Each stage names its caller DTO, its service call and its collection.
    /// </summary>
    public abstract class FactorOrderListViewModel<T> : INotifyPropertyChanged
    {
        #region Fields

        private bool _isBusy;
        private readonly int _count = 20;
        private int _page = 1;

        #endregion

        #region Ctor

        protected FactorOrderListViewModel()
        {
            // Not awaited, so the first page arrives after the constructor returns.
            GetDataFromServer(_page, _count);

            LoadMoreItemsCommand = new Command<object>(LoadMoreItems);
        }

        #endregion

        #region Viewmodel

        public Command<object> LoadMoreItemsCommand { get; set; }

        protected ObservableRangeCollection<T> Collection { get; } = new ObservableRangeCollection<T>();

        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                _isBusy = value;
                OnPropertyChanged("IsBusy");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Stage

        /// <summary>
        /// The stage's caller DTO, sent as the page's ExtraData.
        /// </summary>
        protected abstract object CreateCaller(int shopId, AuthorizeCall authorizeCall);

        protected abstract Task<ResultValue> GetPageAsync(PagingDto pagingDto);

        #endregion

        #region Command Methods

        /// <summary>
        /// There is no end-of-list flag: every call asks for the next page, even after an empty
        /// one.
        /// </summary>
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

            var pagingDto = new PagingDto()
            {
                ExtraData = CreateCaller(AppUtility.GetActiveSellerSummery().Id, AppUtility.GetAuthorizeCall()),
                PageCount = count,
                Page = page
            };

            var progressDialog = dialog.Loading(title: "بارگذاری..");
            var factorResult = await GetPageAsync(pagingDto);
            progressDialog?.Hide(); progressDialog?.Dispose();

            // A null result or a failed Status leaves the list as it is.
            if (factorResult == null || !factorResult.Status)
                return;

            Collection.AddRange(AppUtility.Deserialize<List<T>>(factorResult.ReturnData.ToString()));
        }

        #endregion

        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
