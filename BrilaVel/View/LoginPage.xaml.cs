/*
 * Serves as the sign-in screen. On construction it refills the user and password boxes from device
 * storage when the remember flag is set. On sign-in it rejects blank fields, sends the credentials
 * to the service manager and shows a toast for a missing or failed result. On success it saves or
 * clears the remembered credentials, stores the deserialized seller in AppUtility.MyUser and makes
 * a navigation page over MainPage the app's root.
 */
using System;
using Acr.UserDialogs;
using BrilaVel.Library;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;

using Xamarin.Forms;

namespace BrilaVel.View
{
    public partial class LoginPage : ContentPage
    {
        public LoginPage()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it writes to the checkbox and text boxes
            // that call creates.
            LoadPass();
        }


        private void LoadPass()
        {
            if (AppUtility.RestoreFromDevice<bool>("IsRememberPass"))
            {
                ChkRememberPass.IsChecked = true;
                var user = AppUtility.RestoreFromDevice<string>("MyUser");
                var pass = AppUtility.RestoreFromDevice<string>("MyPass");
                TxtPass.Text = pass;
                TxtUser.Text = user;

            }
        }

        private void SavePass()
        {
            if (ChkRememberPass.IsChecked)
            {
                var pass = TxtPass.Text;
                var user = TxtUser.Text;
                AppUtility.StoreInDevice("MyUser", user);
                AppUtility.StoreInDevice("MyPass", pass);
                AppUtility.StoreInDevice("IsRememberPass", true);
            }
            else
            {
                // Unchecking also overwrites the stored user and password with empty strings.
                AppUtility.StoreInDevice("IsRememberPass", false);
                AppUtility.StoreInDevice("MyUser",string.Empty);
                AppUtility.StoreInDevice("MyPass",string.Empty);
            }
        }


        private async void BtnSingIn_OnClicked(object sender, EventArgs e)
        {
            var dialogs = UserDialogs.Instance;

            // Whitespace-only input counts as empty and returns before any network call.
            if (string.IsNullOrWhiteSpace(TxtUser.Text) ||
                string.IsNullOrWhiteSpace(TxtPass.Text))
            {
                dialogs.Toast(new ToastConfig("نام کاربری/رمز صحیح نمی باشد"));
                return;
            }

            var user = TxtUser.Text;
            var pass = TxtPass.Text;

            var authorizeCall = new AuthorizeCall()
            {
                User = user,
                Pass = pass
            };
            //آماده سازی اطلاعات لاگین
            var loading = dialogs.Loading("بارگذاری..");
            // A null result here is handled below as a connection failure.
            var resultValue = await App.ServiceManager.LoginAsync(authorizeCall);
            loading.Hide();

            //بررسی نال بودن رکورد بازگشتی
            if (resultValue == null)
            {
                dialogs.Toast(new ToastConfig("خطا در ارتباط با سرور.لطفا اینترنت خود را چک کنید"));
                return;
            }

            if (!resultValue.Status)
            {
                dialogs.Toast(new ToastConfig(resultValue.Messages));

                return;
            }

            // Runs only after a successful status, so a failed attempt leaves the remembered
            // credentials unchanged.
            SavePass();

            //ذخیره مشخصات کاربر در سیستم   
            AppUtility.MyUser = AppUtility.Deserialize<SellerLoggedInDto>(resultValue.ReturnData.ToString());
           
            // Replacing the root page, rather than pushing onto it, removes the login page from
            // the navigation history.
            Application.Current.MainPage =
                new NavigationPage(new MainPage());
        }

        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // Flips the remember checkbox, so tapping the element this recognizer is attached to
            // acts like tapping the box.
            ChkRememberPass.IsChecked = !ChkRememberPass.IsChecked;
        }

        private async void Privacy_OnTapped(object sender, EventArgs e)
        {
           await AppUtility.Tools.OpenBrowser("https://seller-portal.example/Folio/Index/sellerPrivacy");
        }

        private void BtnForgotPassword_OnClicked(object sender, EventArgs e)
        {
            // The modal push is started but not awaited.
            Navigation.PushModalAsync(new ForgotPasswordPage());
        }
    }
}
