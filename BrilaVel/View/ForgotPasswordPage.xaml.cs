/*
 * Handles a page that sends a mobile number for a password reminder, toasts the reply and leaves
 * the page when it succeeds.
 */
using System;
using Acr.UserDialogs;
using BrilaVel.Library;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForgotPasswordPage
    {
        public ForgotPasswordPage()
        {
            InitializeComponent();
        }

        private void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
            this.PopPage();
        }

        private async void BtnResetPassword_OnClicked(object sender, EventArgs e)
        {
            // Blank input returns silently, without a request or message.
            if (string.IsNullOrWhiteSpace(TxtMobileNumber.Text)) return;

            var dialogs = AppUtility.GetDialog();
            var progress = dialogs.Loading("بارگذاری..");

            var result = await App.ServiceManager.PasswordReminderAsync(TxtMobileNumber.Text);

            // Hidden before the null check, so a null result still closes the loader.
            progress?.Hide();
            progress?.Dispose();

            // A null result shows no toast.
            if (result == null) return;

            dialogs.Toast(result.Messages);

            if (result.Status)
                this.PopPage();
        }
    }
}
