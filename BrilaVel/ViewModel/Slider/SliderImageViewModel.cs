/*
 * Supplies slider images, either fetched as the first page for a category or handed in by the
 * caller, and sets every image's ImgWidthReq to the requested width. The server constructor calls
 * GenerateSource. GenerateSource yields, requests page 1 with 20 items for the category, and on
 * success replaces the collection and raises LoadDataCompleted; exceptions go to the Error event.
 * The list constructor does the same width stamping and replacement synchronously.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using Acr.UserDialogs;
using BrilaVel.Library;
using BrilaVel.Model;
using WelbeTra.Dto.Common;

namespace BrilaVel.ViewModel.Slider
{
    public class SliderImageViewModel : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Starts as an empty collection, so bindings have a list even when the list constructor
        /// returns early on null.
        /// </summary>
        private ObservableCollection<SliderImage> _sliderImageCollection = new ObservableCollection<SliderImage>();


        #endregion

        #region Ctor

        /// <summary>
        /// we send data via server
        /// </summary>
        /// <param name="catId"></param>
        /// <param name="width"></param>
        public SliderImageViewModel(int catId, double? width)
        {
            try
            {
                // GenerateSource is async void and yields first, so this try only covers code
                // before its first await; later failures are handled inside it.
                GenerateSource(catId,width);

            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// we send data manually
        /// </summary>
        /// <param name="sliderImages"></param>
        /// <param name="width"></param>
        public SliderImageViewModel(List<SliderImage> sliderImages, double? width)
        {
            // A null list leaves the empty initial collection and raises no event.
            if (sliderImages == null)
                return;

            // Every image gets the same width, which may be null.
            sliderImages.ForEach(image => image.ImgWidthReq = width);
            // A new collection is assigned so the setter raises PropertyChanged.
            SliderImageCollection = new ObservableCollection<SliderImage>(sliderImages);
            LoadDataCompleted?.Invoke(this, sliderImages.Count);
        }

        #endregion

        #region Collection

        public ObservableCollection<SliderImage> SliderImageCollection
        {
            get => _sliderImageCollection;
            set
            {
                _sliderImageCollection = value;
                OnPropertyChanged("SliderImageCollection");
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

        #region EventCaller

        /// <summary>
        /// Takes an explicit name, without CallerMemberName; the setter passes its name as a
        /// string.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
        #endregion


        /// <summary>
        /// Public, so it can be called again; each successful call replaces the whole collection
        /// rather than appending.
        /// </summary>
        public async void GenerateSource(int catId, double? width)
        {
            try
            {

                // Yields first, so LoadDataCompleted comes after the control has subscribed.
                await Task.Yield();

                // Always page 1 with 20 items; this class does not request further pages.
                var pagingDto = new PagingDto() { ExtraData = catId, PageCount = 20, Page = 1 };

                var progressDialog = UserDialogs.Instance.Loading(title: "بارگذاری..");
                var adviseResult = await App.ServiceManager.GetSlidersAsync(pagingDto);
                progressDialog?.Hide(); progressDialog?.Dispose();

                // A null result or a false Status changes nothing and raises no event.
                if (adviseResult != null && adviseResult.Status)
                {

                    var slidersList = AppUtility.Deserialize<List<SliderImage>>(adviseResult.ReturnData.ToString());
                    // The width is stamped on each image before the collection is built, so bound
                    // items already carry it.
                    slidersList.ForEach(image => image.ImgWidthReq = width);
                    SliderImageCollection = new ObservableCollection<SliderImage>(slidersList);

                    LoadDataCompleted?.Invoke(this, slidersList.Count);
                }
            }
            catch (Exception ex)
            {
                // Failures in the request, deserializing or stamping are reported here instead of
                // escaping the async void method.
                Error?.Invoke(this, ex);
            }
        }
    }
}
