/*
 * Changes the signed-in user's password. The click handler checks that both entries match, sends
 * the new password with the current authorize call while a loading dialog shows, and on success
 * updates the stored credentials and closes the page.
 */
using System;
using BrilaVel.Library;
using WelbeTra.Dto.Users;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangePasswordPage : ContentPage
    {
        public ChangePasswordPage()
        {
            InitializeComponent();
        }

        private async void BtnChangePass_OnClicked(object sender, EventArgs e)
        {
            // The comparison is exact, so two empty entries count as matching and go on to the
            // service.
            if (TxtPass.Text != TxtPassRep.Text)
            {
                AppUtility.Toast("رمز جدید و تکرار رمز مطابقت ندارد");
                return;
            }

            ChangePasswordDto data = new ChangePasswordDto();
            data.AuthorizeCall = AppUtility.GetAuthorizeCall();
            data.NewPassword = TxtPass.Text;

            var progressDialog = AppUtility.GetDialog().Loading("بارگذاری..");
            var res = await App.ServiceManager.ChangePasswordAsync(data);
            // The dialog closes before either result branch runs. A null response shows no further
            // message.
            progressDialog?.Hide();
            progressDialog?.Dispose();
            if (res != null && res.Status)
            {
                AppUtility.Toast(res.Messages);
                // The signed-in credentials, and the remembered ones, carry the new password.
                data.AuthorizeCall.Pass = data.NewPassword;
                if (AppUtility.RestoreFromDevice<bool>("IsRememberPass"))
                    AppUtility.StoreInDevice("MyPass", data.NewPassword);
                AppUtility.PopPage(this);
            }

            // A failed status only shows the message and leaves the page open for another try.
            if (res != null && !res.Status)
            {
                AppUtility.Toast(res.Messages);
            }
        }

        private void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
            AppUtility.PopPage(this);
        }
    }
}
