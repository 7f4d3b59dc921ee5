using System;
using BrilaVel.Library;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebBrowserPage
    {
        public WebBrowserPage(string pageTitle, PageType pageType, string pageName)
        {
            // InitializeComponent must run first, because it creates LblPageTitle and
            // WbvWebBrowser from the XAML, which the following lines use.
            InitializeComponent();

            // The title is set both as the page Title and on the page's own label.
            Title = pageTitle;
            LblPageTitle.Text = pageTitle;

            LoadPage(pageType, pageName);
        }

        /// <summary>
        /// Shows a ready HTML string instead of looking a page up by type and name.
        /// </summary>
        public WebBrowserPage(string pageTitle, string pageHtmlContent)
        {
            InitializeComponent();

            Title = pageTitle;
            LblPageTitle.Text = pageTitle;

            LoadPageWithContent(pageHtmlContent);
        }

        private void LoadPageWithContent(string pageHtmlContent)
        {
            // HtmlWebViewSource renders the given markup directly, with no URL to fetch.
            var htmlSource = new HtmlWebViewSource {Html = pageHtmlContent};
            WbvWebBrowser.Source = htmlSource;
        }

        /// <summary>
        /// The page's own back button removes this page through AppUtility.PopPage.
        /// </summary>
        private void BtnPageBack_OnClicked(object sender, EventArgs e) => AppUtility.PopPage(this);

        private void LoadPage(PageType pageType, string pageName)
        {
        }
    }
}
