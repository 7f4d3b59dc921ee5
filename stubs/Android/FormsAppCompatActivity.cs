// Stand-in for Xamarin.Forms.Platform.Android.FormsAppCompatActivity (not served here): it loads the Forms
// Application, shows its pages headless (the shown pages get Appearing / Disappearing as the screen changes)
// and sends the hardware back button to the page on top.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        private readonly List<Page> _shown = new List<Page>();
        private readonly HashSet<NavigationPage> _navigationPages = new HashSet<NavigationPage>();
        private Application _application;

        /// <summary>The Forms application the activity shows.</summary>
        public Application Application => _application;

        protected void LoadApplication(Application application)
        {
            _application = application;
            Application.Current = application;
            MainLooper.Current.WorkDone += ShowPages;
            application.PropertyChanged += (sender, e) =>
            {
                // A new main page replaces the whole screen, modal pages included.
                if (e.PropertyName == nameof(Application.MainPage))
                    CloseModalPages();
            };
            application.SendStart();
        }

        public override void OnBackPressed()
        {
            var top = _application?.NavigationProxy.ModalStack.LastOrDefault() ?? _application?.MainPage;
            if (top != null && top.SendBackButtonPressed())
                return;
            base.OnBackPressed();
        }

        private void CloseModalPages()
        {
            for (var count = _application.NavigationProxy.ModalStack.Count; count > 0; count--)
                _application.NavigationProxy.PopModalAsync(false);
        }

        private static Task<bool> PushShown()
        {
            var shown = new TaskCompletionSource<bool>();
            Headless.Post(() => shown.SetResult(true));
            return shown.Task;
        }

        /// <summary>
        /// What the screen shows: the top modal page, or the main page, down through the navigation and tabbed pages
        /// to the current one. Pages that left the screen disappear, pages that came appear.
        /// </summary>
        private void ShowPages()
        {
            if (_application == null)
                return;
            var pages = new List<Page>();
            var page = _application.NavigationProxy.ModalStack.LastOrDefault() ?? _application.MainPage;
            while (page != null)
            {
                pages.Add(page);
                page = (page as IPageContainer<Page>)?.CurrentPage;
            }
            // As on Android, a pushed page comes on the screen after the work that pushed it, not during it.
            foreach (var navigationPage in pages.OfType<NavigationPage>().Where(_navigationPages.Add))
                ((INavigationPageController)navigationPage).PushRequested += (sender, e) => e.Task = PushShown();
            if (pages.SequenceEqual(_shown))
                return;

            var gone = _shown.Except(pages).Reverse().ToList();
            var come = pages.Except(_shown).ToList();
            _shown.Clear();
            _shown.AddRange(pages);
            foreach (var old in gone)
                old.SendDisappearing();
            foreach (var shown in come)
            {
                shown.IsPlatformEnabled = true;
                shown.SendAppearing();
            }
        }
    }
}
