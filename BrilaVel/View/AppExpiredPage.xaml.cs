/*
 * Shows a page that pops a toast message when it is created, quits the whole application when the
 * back button is pressed, and opens a fixed web page in the browser when its button is clicked.
 */
using System;
using BrilaVel.Library;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppExpiredPage : ContentPage
    {
        public AppExpiredPage()
        {
            InitializeComponent();
            AppUtility.GetDialog().Toast("نسخه نرم افزار شما منقضی شده نرم افزار خود را بروزرسانی کنید");
        }

        protected override bool OnBackButtonPressed()
        {
            // Quits the app instead of navigating back, so this page cannot be left through the
            // back button.
            Application.Current.Quit();
            return false;
        }

        private async void Button_OnClicked(object sender, EventArgs e)
        {
            // Opens the address in the external browser.
            await AppUtility.Tools.OpenBrowser("https://seller-portal.example/folio/index/SellerAndroidHistoryChange");
        }
    }
}
