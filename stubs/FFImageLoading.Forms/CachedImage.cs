// Stand-in for FFImageLoading.Forms' CachedImage (not served here): a view that keeps its (bindable) Source for the
// phone stand-in to print. Nothing is downloaded, cached or downsampled; those settings are only kept. Success is
// raised on the UI thread after a Source is set, with the size of a phone-wide 2:1 banner.
using System;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : View
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(CachedImage), propertyChanged: OnSourceChanged);

        public ImageSource Source
        {
            get => (ImageSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public Aspect Aspect { get; set; }
        public ImageSource LoadingPlaceholder { get; set; }
        public ImageSource ErrorPlaceholder { get; set; }
        public TimeSpan? CacheDuration { get; set; }
        public CacheType? CacheType { get; set; }
        public bool DownsampleToViewSize { get; set; }
        public bool DownsampleUseDipUnits { get; set; }

        public event EventHandler<CachedImageEvents.SuccessEventArgs> Success;

        private static void OnSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var image = (CachedImage)bindable;
            if (newValue == null) return;
            Device.BeginInvokeOnMainThread(() =>
                image.Success?.Invoke(image, new CachedImageEvents.SuccessEventArgs(new ImageInformation(540))));
        }
    }

    public static class CachedImageEvents
    {
        public class SuccessEventArgs : EventArgs
        {
            public SuccessEventArgs(ImageInformation imageInformation)
            {
                ImageInformation = imageInformation;
            }

            public ImageInformation ImageInformation { get; }
        }
    }
}
