// Stand-in for Xamarin.Essentials' PhoneDialer, Browser and Share (the served package throws off a phone):
// there are no other apps here, so what the app asks for is told to the phone stand-in through Headless.Notice.
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Essentials
{
    public static class PhoneDialer
    {
        public static void Open(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
            {
                throw new ArgumentNullException(nameof(number));
            }

            Headless.Notice("dial: " + number);
        }
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
    }

    public static class Browser
    {
        public static Task OpenAsync(Uri uri)
        {
            Headless.Notice("browser: " + uri);
            return Task.CompletedTask;
        }

        public static Task OpenAsync(Uri uri, BrowserLaunchMode launchMode)
        {
            return OpenAsync(uri);
        }

        public static Task OpenAsync(Uri uri, BrowserLaunchOptions options)
        {
            return OpenAsync(uri);
        }
    }

    public enum BrowserLaunchMode
    {
    }

    public class BrowserLaunchOptions
    {
    }

    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            var parts = new[] { request.Title, request.Text, request.Uri }.Where(part => !string.IsNullOrEmpty(part));
            Headless.Notice("share: " + string.Join(" | ", parts));
            return Task.CompletedTask;
        }
    }

    public class ShareTextRequest
    {
        public string Text { get; set; }
        public string Title { get; set; }
        public string Uri { get; set; }
    }
}
