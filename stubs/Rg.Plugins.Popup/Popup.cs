// Stand-in for Rg.Plugins.Popup's Android start-up calls (not served here): there is no Android window to hook into,
// so Init has nothing to do; the back button goes to the top popup first.
using System;
using System.Linq;
using Android.Content;
using Rg.Plugins.Popup.Services;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        public static void Init(Context context)
        {
        }

        /// <summary>
        /// Sends the back button to the top popup (popping it unless it handles the button itself), or, with no popup
        /// open, to the given handler.
        /// </summary>
        public static bool SendBackPressed(Action backPressedHandler = null)
        {
            var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
            if (popup == null)
            {
                backPressedHandler?.Invoke();
                return false;
            }

            if (!popup.SendBackButtonPressed())
                PopupNavigation.Instance.PopAsync();
            return true;
        }
    }
}
