/*
 * Pages through the active seller's account kardex entries, 20 per request, appending each page to
 * one range collection. The constructor starts page 1 without awaiting, then creates
 * LoadMoreItemsCommand, which increments _page and awaits the next page while IsBusy guards
 * against overlap. Each request wraps an AccKardexCallerDto in a PagingDto; that DTO holds the
 * account code from AppUtility.MySellerSummery, a null date and the authorization value. On
 * success the items are appended and LoadDataCompleted reports the page's count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Acr.UserDialogs;
using BrilaVel.Library;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;
using Xamarin.Forms;

namespace BrilaVel.ViewModel.SellerAcc
{
    public class SellerAccKardexItemViewModel : INotifyPropertyChanged
    {
        #region Fields

        public Command<object> LoadMoreItemsCommand { get; set; }

        private bool _isBusy;
        private readonly int _count = 20;
        /// <summary>
        /// Starts at 1 and is incremented before each scroll load, so the first scroll asks for
        /// page 2.
        /// </summary>
        private int _page = 1;
        private ObservableRangeCollection<AccKardexItemDto> _sellerAccKardexItemCollection =
            new ObservableRangeCollection<AccKardexItemDto>();


        #endregion

        #region Ctor

        public SellerAccKardexItemViewModel()
        {
            // An empty collection is set before the first page arrives so bindings have a list.
            SellerAccKardexItemCollection = new ObservableRangeCollection<AccKardexItemDto>();

            // The returned Task is discarded; page 1 loads in the background while the command is
            // created.
            GetDataFromServer(_page, _count);

            LoadMoreItemsCommand = new Command<object>(LoadMoreItems);
        }

        #endregion

        #region Viewmodel


        #region Collection

        public ObservableRangeCollection<AccKardexItemDto> SellerAccKardexItemCollection
        {
            get => _sellerAccKardexItemCollection;
            set
            {
                _sellerAccKardexItemCollection = value;
                OnPropertyChanged(nameof(SellerAccKardexItemCollection));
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

                // Exceptions are swallowed by the empty catch, and finally clears IsBusy so later
                // scrolls can retry.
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

            // AccCode is read straight from MySellerSummery, so that summary must be set. Date is
            // null, so the request carries no date.
            var accKardexCallerDto = new AccKardexCallerDto()
            {
                Code = AppUtility.MySellerSummery.AccCode,
                Date = null,
                AuthorizeCall = AppUtility.GetAuthorizeCall()
            };

            // For example, the second page is sent as Page 2 with PageCount 20, and the caller DTO
            // travels as ExtraData.
            var pagingDto = new PagingDto() { ExtraData = accKardexCallerDto, PageCount = count, Page = page };


            var progressDialog = dialog.Loading(title: "بارگذاری..");
            var kardexResult = await App.ServiceManager.GetAccKardexItemAsync(pagingDto);
            progressDialog?.Hide(); progressDialog?.Dispose();

            // A null result or a false Status ends the load without changing the collection or
            // raising the event.
            if (kardexResult == null || !kardexResult.Status)
                return;

            var kardexItems = AppUtility.Deserialize<List<AccKardexItemDto>>(kardexResult.ReturnData.ToString());

            // Appends, so earlier pages stay in the list.
            SellerAccKardexItemCollection.AddRange(kardexItems);

            // Only this page's count is reported, e.g. 20, or fewer on the last page.
            LoadDataCompleted?.Invoke(this, kardexItems.Count);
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
