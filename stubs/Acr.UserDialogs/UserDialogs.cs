// Stand-in for Acr.UserDialogs (not served here): the dialogs, toasts and loading indicator the app shows.
// There is no phone screen: alerts, confirms and prompts wait in Headless.Dialogs until the phone stand-in answers
// them, then OnAction runs on the UI thread; toasts and the loading indicator are told through Headless.Notice.
using Android.App;
using Xamarin.Forms.Platform.Android;

namespace Acr.UserDialogs
{
    public static class UserDialogs
    {
        /// <summary>The dialogs of the phone stand-in.</summary>
        public static IUserDialogs Instance { get; } = new UserDialogsImpl();

        public static void Init(Activity activity)
        {
        }
    }
}
