using System;
using BrilaVel.Library;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing;
using ZXing.Net.Mobile.Forms;

namespace BrilaVel.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScannerPage : ContentPage
    {
        public ScannerPage()
        {
            InitializeComponent();
        }

        public event EventHandler<Result> ScanCompleted;

        private void ScanView_OnScanResult(Result result)
        {
            // Blank or whitespace-only codes are ignored, so scanning continues until a usable
            // code arrives.
            if (string.IsNullOrWhiteSpace(result.Text))
            {
                return;
            }

            // Scanning stops at the first usable code, so a code kept in view is reported once.
            // Handlers run before the page is popped.
            ScanView.IsScanning = false;
            ScanCompleted?.Invoke(this, result);
            AppUtility.PopPage(this);
        }

        private void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
            AppUtility.PopPage(this);
        }
    }
}
