/*
 * Requests a list from the service page by page and keeps every page received in a single growing
 * collection. The constructor starts the first request at once, unawaited, then wires
 * LoadMoreItemsCommand; each command run bumps the page number and requests the next page, while
 * IsBusy blocks overlapping runs. Every request wraps the stored caller DTO in a PagingDto with
 * the page number and size, and each successful result is deserialized and appended with AddRange.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using BrilaVel.Library;
using WelbeTra.Dto.Common;
using Xamarin.Forms;

namespace BrilaVel.ViewModel
{
    /// <summary>
    /// Loads a list of the active shop (the factors of one stage, the order products of one group),
    /// 20 per page, and appends each page to one collection. Each list gives its service call and
    /// its caller DTO (sent as ExtraData).
    /// </summary>
    public class PagedListViewModel<T> : INotifyPropertyChanged
    {
        #region Fields

        private readonly Func<PagingDto, Task<ResultValue>> _getPage;
        /// <summary>
        /// Kept as object because each list sends its own caller type; it is reused unchanged for
        /// every page.
        /// </summary>
        private readonly object _callerDto;
        public Command<object> LoadMoreItemsCommand { get; set; }

        private bool _isBusy;
        private readonly int _count = 20;
        /// <summary>
        /// 1-based; the constructor requests page 1, so the first command run asks for page 2 and
        /// the third for page 4.
        /// </summary>
        private int _page = 1;

        #endregion

        #region Ctor

        protected PagedListViewModel(Func<PagingDto, Task<ResultValue>> getPage, object callerDto)
        {
            _getPage = getPage;
            _callerDto = callerDto;

            // Not awaited; the constructor returns while the first page is still loading.
            GetDataFromServer(_page, _count);

            LoadMoreItemsCommand = new Command<object>(LoadMoreItems);
        }

        #endregion

        #region Viewmodel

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

        #endregion

        #region INotifyPropertyChanged Members Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Command Methods

        private async void LoadMoreItems(object obj)
        {
            // A run that arrives while a page is loading is dropped, not queued.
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
                // Cleared in finally so a thrown request does not leave the command blocked for
                // good.
                IsBusy = false;
            }
        }

        #endregion

        #region Data To Server

        private async Task GetDataFromServer(int page, int count)
        {
            var dialog = AppUtility.GetDialog();
            var pagingDto = new PagingDto() { ExtraData = _callerDto, PageCount = count, Page = page };

            var progressDialog = dialog.Loading(title: "بارگذاری..");
            var result = await _getPage(pagingDto);
            progressDialog?.Hide(); progressDialog?.Dispose();

            // A null result or a failed Status leaves the list as it is.
            if (result == null || !result.Status)
                return;

            // AddRange appends after the earlier pages: with 20 per page, page 2's items become
            // entries 21 to 40.
            Collection.AddRange(AppUtility.Deserialize<List<T>>(result.ReturnData.ToString()));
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
