/*
 * Keeps this page up until connectivity returns: the refresh button and the back button both check
 * Tools.IsInternet and pop the page once it reports a connection, while back without a connection
 * quits the app.
 */
using static BrilaVel.Library.AppUtility;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NoInternetPage : ContentPage
    {
        public NoInternetPage()
        {
            InitializeComponent();
        }
        protected override bool OnBackButtonPressed()
        {
            if (Tools.IsInternet())
            {
                Check();
            }
            else
            {
                Application.Current.Quit();
            }
            // Returned on both branches, so the default back handling is not suppressed.
            return base.OnBackButtonPressed();
        }

        private void BtnRefresh_Clicked(object sender, EventArgs e)
        {
            Check();
        }

        private void Check()
        {
            // While offline nothing happens and the page stays.
            if (Tools.IsInternet())
                PopPage(this);
        }
    }
}
