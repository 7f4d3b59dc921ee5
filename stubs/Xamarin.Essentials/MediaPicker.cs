// Stand-in for Xamarin.Essentials' MediaPicker and FileResult (the served package throws off a phone): the camera and
// the gallery both return the picture the phone stand-in was given (Headless.NextPhoto), once; null when there is
// none, as when the user cancels.
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Essentials
{
    public static class MediaPicker
    {
        public static Task<FileResult> CapturePhotoAsync()
        {
            return Task.FromResult(TakeNextPhoto());
        }

        public static Task<FileResult> PickPhotoAsync()
        {
            return Task.FromResult(TakeNextPhoto());
        }

        private static FileResult TakeNextPhoto()
        {
            var path = Headless.NextPhoto;
            Headless.NextPhoto = null;
            return path == null ? null : new FileResult(path);
        }
    }

    public class FileResult
    {
        private readonly string _fullPath;

        public FileResult(string fullPath)
        {
            _fullPath = fullPath;
        }

        public Task<Stream> OpenReadAsync()
        {
            return Task.FromResult<Stream>(File.OpenRead(_fullPath));
        }
    }
}
