/*
 * Pages through slider images for a fixed category id, 20 per request, appending each page to one
 * range collection, and stops requesting after the first empty page. The constructor loads page 1
 * without awaiting and creates LoadMoreItemsCommand. That command checks _isEndOfList, then
 * IsBusy, then increments _page and awaits the next page. AddAdviser catches its own exceptions
 * and reports them through the Error event, so the command's catch sees only what escapes from
 * that.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Acr.UserDialogs;
using BrilaVel.Library;
using BrilaVel.Model;
using WelbeTra.Dto.Common;
using Xamarin.Forms;

namespace BrilaVel.ViewModel.Slider
{
    public class AdvertisingListViewModel : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Set once a page comes back with zero items and never cleared, so this instance stops
        /// paging for good.
        /// </summary>
        private bool _isEndOfList;
        private bool _isBusy;
        /// <summary>
        /// A fixed category id sent as the PagingDto ExtraData on every request.
        /// </summary>
        private readonly int? _catId = 75;
        private readonly int _count = 20;
        private ObservableRangeCollection<SliderImage> _advertisingListCollection =
            new ObservableRangeCollection<SliderImage>();
        /// <summary>
        /// Starts at 1 and is incremented before each scroll load.
        /// </summary>
        private int _page = 1;
        #endregion

        #region Ctor
        public AdvertisingListViewModel()
        {
            AdvertisingListCollection = new ObservableRangeCollection<SliderImage>();

            // The returned Task is discarded; page 1 loads in the background.
            AddAdviser(_page, _count);

            LoadMoreItemsCommand = new Command<object>(LoadMoreItems);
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

        #region Command
        public Command<object> LoadMoreItemsCommand { get; set; }

        #endregion

        #region Collection
        public ObservableRangeCollection<SliderImage> AdvertisingListCollection
        {
            get => _advertisingListCollection;
            set
            {
                _advertisingListCollection = value;
                OnPropertyChanged("AdvertisingListCollection");
            }
        }
        #endregion

        #region INotifyPropertyChanged Members Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region EventHandler Events

        public event EventHandler<int> LoadDataCompleted;
        public event EventHandler<Exception> Error;
        #endregion

        #region Command Methods

        private async void LoadMoreItems(object obj)
        {
            // After an empty page, scroll events return here without advancing _page or calling
            // the server.
            if (_isEndOfList)
                return;

            // IsBusy prevents a second scroll event from firing and overlapping your loaded count.
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;

                _page++;

                await AddAdviser(_page, _count);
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

        #region Data To server

        private async Task AddAdviser(int page, int count)
        {
            try
            {

                var pagingDto = new PagingDto() { ExtraData = _catId, PageCount = count, Page = page };

                // Uses UserDialogs.Instance directly rather than AppUtility.GetDialog.
                var progressDialog = UserDialogs.Instance.Loading(title: "بارگذاری..");
                var adviseResult = await App.ServiceManager.GetSlidersAsync(pagingDto);
                progressDialog?.Hide(); progressDialog?.Dispose();

                // A failed call does not set end-of-list, so a later scroll requests the following
                // page.
                if (adviseResult == null || !adviseResult.Status)
                    return;

                var slidersList = AppUtility.Deserialize<List<SliderImage>>(adviseResult.ReturnData.ToString());
                AdvertisingListCollection.AddRange(slidersList);

                // Raised before the end check, so handlers also receive a count of 0 for the final
                // empty page.
                LoadDataCompleted?.Invoke(this, slidersList.Count);

                // Only an empty page ends paging. For example, if pages 1 to 3 return 20, 20 and 7
                // items, page 4 is still requested, and only its 0 items stop further loads.
                if (slidersList.Count == 0)
                {
                    _isEndOfList = true;
                }
            }
            catch (Exception ex)
            {
                // Errors from the request or from deserializing go to subscribers here instead of
                // propagating.
                Error?.Invoke(this, ex);
            }
        }
        #endregion

        #region EventCaller

        /// <summary>
        /// Takes an explicit name, without CallerMemberName, so every setter passes its property
        /// name as a string.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
        #endregion
    }
}
