/*
 * Shows a swipeable image slider (LvSlider) bound to a SliderImageViewModel that LoadImage builds
 * from a slider id and optional width. When the view model reports a value above one, swiping and
 * the indicator are switched on. The first successful image load sets the slider height once from
 * the image's pixel height. Position changes are re-raised as SelectedIndexChanged. A tap looks up
 * the tapped image's AppLink by the id held in its AutomationId and hands it to SliderLinkManager
 * with the main page's navigation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrilaVel.Model;
using BrilaVel.ViewModel.Slider;
using FFImageLoading.Forms;
using WelbeTra.Dto.Common;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BrilaVel.Library;
using DotPlacement = Syncfusion.SfRotator.XForms.DotPlacement;

namespace BrilaVel.MyControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyRotator
    {
        private SliderImageViewModel _sliderImageViewModel;
        private bool _enableLooping;
        private DotPlacement _dotPlacement;
        public MyRotator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads and writes the inner LvSlider's margin, so the spacing applies to the slider
        /// itself.
        /// </summary>
        public Thickness Margin
        {
            set => LvSlider.Margin = value;
            get => LvSlider.Margin;
        }

        public bool EnableLooping
        {
            set => _enableLooping = value;
            get => false;
        }

        [System.ComponentModel.DefaultValue(DotPlacement.None)]
        public DotPlacement DotPlacement
        {
            set => _dotPlacement = value;
            get => DotPlacement.Default;
        }

        /// <summary>
        /// Once true, Image_Success no longer resizes the slider; setting it true beforehand keeps
        /// a height chosen elsewhere.
        /// </summary>
        public bool IsHeightSet { get; set; }

        /// <summary>
        /// Carries LvSlider's CurrentPosition each time the shown item changes.
        /// </summary>
        public event EventHandler<int> SelectedIndexChanged;

        /// <summary>
        /// Any exception while building the view model is logged and swallowed, so a failed load
        /// leaves the earlier binding context in place.
        /// </summary>
        public void LoadImage(StaticSliderId sliderId, double? width =null)
        {
            try
            {
                InitSlider((int)sliderId, width);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        

        private void Image_Success(object sender, FFImageLoading.Forms.CachedImageEvents.SuccessEventArgs e)
        {
            try
            {
                // The check and the HeightRequest change both run on the UI thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Only the first successful image sizes the slider; later images keep that
                    // height.
                    if (IsHeightSet)
                        return;
                    IsHeightSet = true;
                    var originalHeight = Convert.ToDouble(e.ImageInformation.OriginalHeight);

                    // Converts pixels to layout units, e.g. a 900-pixel-high image on a density-3
                    // display gives 300.
                    var viewHeight = (originalHeight / DeviceDisplay.MainDisplayInfo.Density);

                    LvSlider.HeightRequest= viewHeight;


                });
            }
            catch (Exception)
            {
               
            }
        }
        
        private void InitSlider(int sliderId, double? width)
        {
            try
            {
                // Each call replaces the stored view model, which the tap handler later searches;
                // the handler is attached before binding so completion is not missed.
                _sliderImageViewModel = new SliderImageViewModel(sliderId, width);
                _sliderImageViewModel.LoadDataCompleted += SliderImageViewModel_LoadDataCompleted;
                Init(_sliderImageViewModel);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// Same wiring as the id overload, but the view model is built from a list of images
        /// already in memory.
        /// </summary>
        private void InitSlider(List<SliderImage> sliderImages, double? width)
        {
            try
            {
                _sliderImageViewModel = new SliderImageViewModel(sliderImages, width);
                _sliderImageViewModel.LoadDataCompleted += SliderImageViewModel_LoadDataCompleted;
                Init(_sliderImageViewModel);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        private void SliderImageViewModel_LoadDataCompleted(object sender, int e)
        {
            try
            {
                // Swiping and the indicator are turned on only for values of 2 or more and are
                // never turned back off here.
                if (e >1)
                {
                    LvSlider.IsSwipeEnabled = true;
                    Indicator1.IsVisible = true;
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
            }
        }

        private void Init(SliderImageViewModel sliderImageVm)
        {
            try
            {
                LvSlider.BindingContext = sliderImageVm;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        private void LvSlider_OnPositionChanged(object sender, PositionChangedEventArgs e)
        {
            try
            {
                SelectedIndexChanged?.Invoke(this, e.CurrentPosition);
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
            }
        }

        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            try
            {
                var image = (CachedImage) sender;
                // The image's AutomationId holds its numeric Id as text; blank ids are ignored,
                // and non-numeric ones throw in Convert and are logged below.
                if (string.IsNullOrWhiteSpace(image.AutomationId))
                    return;
                var id = Convert.ToInt32(image.AutomationId);
                // Takes the first image with that Id; a missing image or null link ends the tap
                // without navigating.
                var appLink = _sliderImageViewModel.SliderImageCollection.FirstOrDefault(x => x.Id == id)?.AppLink;
                if (appLink == null)
                    return;
                var sliderLinkManager = new SliderLinkManager(appLink, Application.Current.MainPage.Navigation);
                sliderLinkManager.Interpretation();
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
            }
        }
    }
}
