// Stand-in for Syncfusion SfImageEditor (Syncfusion.SfImageEditor.XForms, not served here): it loads its Source
// and really rotates, crops and saves the picture with SkiaSharp. Save raises ImageSaving with a JPEG stream of
// the edited picture. Zooming and the toolbar are only kept.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using SkiaSharp;
using Xamarin.Forms;

namespace Syncfusion.SfImageEditor.XForms
{
    public class SfImageEditor : View
    {
        private ImageSource _source;
        private Task<SKBitmap> _loading = Task.FromResult<SKBitmap>(null);
        private bool _isCropping;
        private float _cropWidthRatio;
        private float _cropHeightRatio;

        public event EventHandler<ImageSavingEventArgs> ImageSaving;

        /// <summary>A stream or file image; it is read in the background as soon as it is set.</summary>
        public ImageSource Source
        {
            get => _source;
            set
            {
                _source = value;
                _loading = LoadAsync(value);
            }
        }

        public bool EnableZooming { get; set; }
        public ToolbarSettings ToolbarSettings { get; set; } = new ToolbarSettings();

        /// <summary>Turns cropping on or off; the free crop area is the whole picture.</summary>
        public void ToggleCropping()
        {
            _isCropping = !_isCropping;
            _cropWidthRatio = 0;
            _cropHeightRatio = 0;
        }

        /// <summary>Turns cropping on with an area of this width:height ratio, centred on the picture.</summary>
        public void ToggleCropping(float widthRatio, float heightRatio, bool isEllipse)
        {
            _isCropping = true;
            _cropWidthRatio = widthRatio;
            _cropHeightRatio = heightRatio;
        }

        /// <summary>Cuts the picture to the crop area when cropping is on, and ends cropping.</summary>
        public void Crop()
        {
            if (!_isCropping)
                return;
            _isCropping = false;
            var bitmap = Picture();
            if (bitmap == null || _cropWidthRatio <= 0 || _cropHeightRatio <= 0)
                return;

            var width = bitmap.Width;
            var height = (int)Math.Round(width * _cropHeightRatio / _cropWidthRatio);
            if (height > bitmap.Height)
            {
                height = bitmap.Height;
                width = (int)Math.Round(height * _cropWidthRatio / _cropHeightRatio);
            }
            var area = SKRectI.Create((bitmap.Width - width) / 2, (bitmap.Height - height) / 2, width, height);
            var cropped = new SKBitmap(width, height);
            using (var canvas = new SKCanvas(cropped))
                canvas.DrawBitmap(bitmap, area, SKRect.Create(width, height));
            Replace(cropped);
        }

        /// <summary>Turns the picture 90° clockwise.</summary>
        public void Rotate()
        {
            var bitmap = Picture();
            if (bitmap == null)
                return;
            var rotated = new SKBitmap(bitmap.Height, bitmap.Width);
            using (var canvas = new SKCanvas(rotated))
            {
                canvas.Translate(rotated.Width, 0);
                canvas.RotateDegrees(90);
                canvas.DrawBitmap(bitmap, 0, 0);
            }
            Replace(rotated);
        }

        /// <summary>Raises ImageSaving with a JPEG of the edited picture, at position 0.</summary>
        public void Save(string format)
        {
            var bitmap = Picture();
            if (bitmap == null)
                return;
            var stream = new MemoryStream();
            using (var image = SKImage.FromBitmap(bitmap))
            using (var data = image.Encode(SKEncodedImageFormat.Jpeg, 90))
                data.SaveTo(stream);
            stream.Position = 0;
            ImageSaving?.Invoke(this, new ImageSavingEventArgs(stream));
        }

        private SKBitmap Picture()
        {
            return _loading.GetAwaiter().GetResult();
        }

        private void Replace(SKBitmap bitmap)
        {
            Picture().Dispose();
            _loading = Task.FromResult(bitmap);
        }

        private static async Task<SKBitmap> LoadAsync(ImageSource source)
        {
            switch (source)
            {
                case StreamImageSource streamSource:
                    var stream = await streamSource.Stream(CancellationToken.None).ConfigureAwait(false);
                    var bytes = new MemoryStream();
                    await stream.CopyToAsync(bytes).ConfigureAwait(false);
                    return SKBitmap.Decode(bytes.ToArray());
                case FileImageSource fileSource:
                    return SKBitmap.Decode(fileSource.File);
                default:
                    return null;
            }
        }
    }

    public class ToolbarSettings
    {
        public bool IsVisible { get; set; } = true;
    }

    public class ImageSavingEventArgs : EventArgs
    {
        public ImageSavingEventArgs(Stream stream)
        {
            Stream = stream;
        }

        /// <summary>The edited picture as JPEG.</summary>
        public Stream Stream { get; }
        public bool Cancel { get; set; }
    }
}
