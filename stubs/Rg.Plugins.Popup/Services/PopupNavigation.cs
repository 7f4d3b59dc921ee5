// Stand-in for Rg.Plugins.Popup's PopupNavigation (not served here): the one popup stack of the app, above the
// pages of the main page and its modal stack. The phone stand-in shows and taps the top popup (the last one).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    public interface IPopupNavigation
    {
        /// <summary>The open popups, the newest last.</summary>
        IReadOnlyList<PopupPage> PopupStack { get; }

        Task PushAsync(PopupPage page, bool animate = true);

        Task PopAsync(bool animate = true);
    }

    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new PopupNavigationImpl();

        private class PopupNavigationImpl : IPopupNavigation
        {
            private readonly List<PopupPage> _popupStack = new List<PopupPage>();
            private Application _application;

            public IReadOnlyList<PopupPage> PopupStack
            {
                get
                {
                    ForgetEndedApplication();
                    return _popupStack.ToArray();
                }
            }

            public Task PushAsync(PopupPage page, bool animate = true)
            {
                ForgetEndedApplication();
                // Shown over the main page: the app's resources reach the popup through it, and the popup's own
                // Navigation (PushModalAsync from a popup) is the main page's.
                page.Parent = Application.Current?.MainPage;
                _popupStack.Add(page);
                page.SendAppearing();
                return Task.CompletedTask;
            }

            public Task PopAsync(bool animate = true)
            {
                ForgetEndedApplication();
                if (_popupStack.Count == 0)
                {
                    throw new IndexOutOfRangeException("No Page in PopupStack");
                }

                var page = _popupStack[_popupStack.Count - 1];
                _popupStack.RemoveAt(_popupStack.Count - 1);
                page.SendDisappearing();
                return Task.CompletedTask;
            }

            /// <summary>The popups of an app that has ended (the phone started the app anew) are gone.</summary>
            private void ForgetEndedApplication()
            {
                if (_application == Application.Current) return;
                _popupStack.Clear();
                _application = Application.Current;
            }
        }
    }
}
