/*
 * Runs the seller's home page: on construction it shows the user's name, loads the slider images,
 * fetches the seller's shops and makes the first one active, fetches the server settings to
 * compare the app build against the minimum and latest versions, and binds a switch to a
 * background check service. The switch, its confirmation callback and OnAppearing share the
 * _isEditingCheckServiceState flag, so changes made from code never open a dialog. Tab changes and
 * tap handlers push other pages, and several of them are gated on the seller's product or order
 * role.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using BrilaVel.Interface;
using BrilaVel.Library;
using BrilaVel.Model;
using BrilaVel.MyControls;
using BrilaVel.MyControls.MyPopup;
using BrilaVel.View;
using BrilaVel.View.OrdersTracking;
using BrilaVel.View.ProductsTracking;
using BrilaVel.View.Product;
using BrilaVel.View.SellerAcc;
using BrilaVel.View.Order;
using BrilaVel.ViewModel.Slider;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.XForms.TabView;
using Syncfusion.ListView.XForms;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;
using Rg.Plugins.Popup.Extensions;

namespace BrilaVel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage
    {
        /// <summary>
        /// Stays true while a confirmation is open or the switch is being set from code, so the
        /// Toggled handler returns early instead of asking again.
        /// </summary>
        private bool _isEditingCheckServiceState;


        /// <summary>
        /// LoadDefaultShops and LoadSetting are async void, so each one runs only up to its first
        /// await and then returns. The internet check and service setup therefore run before the
        /// shops or settings arrive.
        /// </summary>
        public MainPage()
        {
            InitializeComponent();

            LblUserFullName.Text = AppUtility.MyUser.FName + " " + AppUtility.MyUser.LName;
            InitSlider();
            LoadDefaultShops();
            LoadSetting();

            if (!AppUtility.Tools.IsInternet())
                Navigation.PushModalAsync(new NoInternetPage());

            LoadCheckService();
        }

        /// <summary>
        /// Starts the service every time, then makes the switch show its real state. The handler is
        /// removed before it is added, so it stays attached once even if this runs again.
        /// </summary>
        private void LoadCheckService()
        {
            var service = DependencyService.Get<ICheckFactorService>();
            service.StartService();
            SwhCheckServiceState.IsToggled = service.IsStartService();

            SwhCheckServiceState.Toggled -= SwhCheckServiceState_OnToggled;
            SwhCheckServiceState.Toggled += SwhCheckServiceState_OnToggled;
        }

        /// <summary>
        /// By the time this runs, the switch already shows the new value. The guard is raised here
        /// and cleared only by ChangeCheckServiceState once the user answers the confirmation.
        /// </summary>
        private void SwhCheckServiceState_OnToggled(object sender, ToggledEventArgs e)
        {
            if (_isEditingCheckServiceState)
                return;

            _isEditingCheckServiceState = true;

            var userDialogs = AppUtility.GetDialog();

            // The dialog wording depends on whether the switch has just been turned on or off.
            var value = SwhCheckServiceState.IsToggled ? "فعال کردن" : "غیر فعال کردن";

            var confirmConfig = new ConfirmConfig()
            {
                Message = "برای " + value + " هشدار مطمئن هستید؟ ",
                OkText = "بلی",
                CancelText = "خیر",
                OnAction = ChangeCheckServiceState
            };

            userDialogs.Confirm(confirmConfig);
        }

        /// <summary>
        /// Called with the user's answer. If confirmed, it starts or stops the service to match the
        /// switch. If cancelled, it flips the switch back; that raises Toggled again, but the guard
        /// is still true, so no second dialog opens. The guard is cleared only after the flip.
        /// </summary>
        private void ChangeCheckServiceState(bool confirmed)
        {
            if (confirmed)
            {
                var service = DependencyService.Get<ICheckFactorService>();
                if (SwhCheckServiceState.IsToggled)
                {
                    service.StartService();
                }
                else
                {
                    service.StopService();
                }
            }
            else
            {
                SwhCheckServiceState.IsToggled = !SwhCheckServiceState.IsToggled;
            }


            _isEditingCheckServiceState = false;
        }

        protected override void OnAppearing()
        {
            var service = DependencyService.Get<ICheckFactorService>();
            // The guard flag is set while the switch follows the service, so the Toggled this
            // raises opens no confirmation.
            _isEditingCheckServiceState = true;
            SwhCheckServiceState.IsToggled = service.IsStartService();
            _isEditingCheckServiceState = false;
            base.OnAppearing();
        }

        /// <summary>
        /// The first rotator uses its default size, and the other four are sized to half of
        /// AppUtility.Width.
        /// </summary>
        private void InitSlider()
        {
            MyRotator1.LoadImage(StaticSliderId.ServiceSeller);
            MyRotator2.LoadImage(StaticSliderId.ServiceSeller2, AppUtility.Width / 2d);
            MyRotator3.LoadImage(StaticSliderId.ServiceSeller3, AppUtility.Width / 2d);
            MyRotator4.LoadImage(StaticSliderId.ServiceSeller4, AppUtility.Width / 2d);
            MyRotator5.LoadImage(StaticSliderId.ServiceSeller5, AppUtility.Width / 2d);
        }

        private async void LoadSetting() => await GetSetting();

        /// <summary>
        /// The loading dialog is closed before the result is checked. A null or failed result
        /// leaves SettingSummery unchanged and skips the version check.
        /// </summary>
        private async Task GetSetting()
        {
            var dialogs = AppUtility.GetDialog();

            var progressDialog = dialogs.Loading("بارگذاری..");
            ResultValue result = null!;

            result = await App.ServiceManager.GetSettingAsync();

            progressDialog?.Hide();
            progressDialog?.Dispose();

            if (result == null || !result.Status)
            {
                return;
            }

            // CheckVersion reads SettingSummery, so it must run after this assignment.
            AppUtility.SettingSummery = AppUtility.Deserialize<SettingSummeryDto>(result.ReturnData.ToString());

            CheckVersion();
        }

        /// <summary>
        /// Example: with build 40, MinAndroidSellerVersion 42 pushes the expired page. With minimum
        /// 38 and AndroidSellerVersion 45, the update prompt appears instead. A build of 45 or more
        /// does nothing.
        /// </summary>
        private void CheckVersion()
        {
            var versionCode = Convert.ToInt32(AppUtility.Tools.GetAppBuild());

            if (AppUtility.SettingSummery.MinAndroidSellerVersion > versionCode)
            {
                Navigation!.PushModalAsync(new AppExpiredPage());
            }
            else if (versionCode < AppUtility.SettingSummery.AndroidSellerVersion)
            {
                ShowDlgUpdateApp();
            }
        }

        private void ShowDlgUpdateApp()
        {
            AppUtility.GetDialog().Confirm(new ConfirmConfig
            {
                Title = "ویرایش جدید",
                Message = "آیا مایل به بروزرسانی برنامه می باشد؟",
                OkText = "بروزرسانی",
                CancelText = "فعلا نه!",
                OnAction = OpenUpdateAppPage
            });
        }

        /// <summary>
        /// The argument is the confirmation answer, so the browser opens only when the user accepts
        /// the update.
        /// </summary>
        private async void OpenUpdateAppPage(bool obj)
        {
            var link = "https://seller-shop.example/folio/index/SellerAndroidHistoryChange";
            if (obj)
                await AppUtility.Tools.OpenBrowser(link);
        }

        /// <summary>
        /// The settings button is hidden on every tab except index 2. Each time index 1 is
        /// selected, the ads list gets a new AdvertisingListViewModel.
        /// </summary>
        private void SfTabView_OnSelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            ImgBtnSetting.IsVisible = false;

            if (e.Index == 1)
            {
                AppUtility.CheckNetAndPopPage(this);
                var advertisingListViewModel = new AdvertisingListViewModel();
                LvAds.BindingContext = advertisingListViewModel;
            }
            else if (e.Index == 2)
            {
                ImgBtnSetting.IsVisible = true;
            }
        }

        /// <summary>
        /// Only product sellers get the tracking page; everyone else gets a toast.
        /// </summary>
        private void TrackingProducts_OnTapped(object sender, EventArgs e)
        {
            if (AppUtility.IsProductSeller())
                Navigation.PushAsync(new ProductsTrackingPage());
            else
                AppUtility.Toast("شما فروشنده این بخش نیستید در غیر اینصورت با پشتیبانی هماهنگ کنید.");
        }

        /// <summary>
        /// Gated on the order-seller role, unlike the product pages.
        /// </summary>
        private void TrackingOrders_OnTapped(object sender, EventArgs e)
        {
            if (AppUtility.IsOrderSeller())
                Navigation.PushAsync(new OrdersTrackingPage());
            else
                AppUtility.Toast("شما فروشنده این بخش نیستید در غیر اینصورت با پشتیبانی هماهنگ کنید.");
        }

        private void ImgBtnSetting_OnClicked(object sender, EventArgs e)
        {
            Navigation!.PushModalAsync(new SettingsPage());
        }

        private void BtnChangePassword_OnClicked(object sender, EventArgs e)
        {
            Navigation!.PushModalAsync(new ChangePasswordPage());
        }

        private void SellerProducts_OnTapped(object sender, EventArgs e)
        {
            if (AppUtility.IsProductSeller())
                Navigation.PushAsync(new SellerProductsPage());
            else
                AppUtility.Toast("شما فروشنده این بخش نیستید در غیر اینصورت با پشتیبانی هماهنگ کنید.");
        }

        private void SellerOrderProducts_OnTapped(object sender, EventArgs e)
        {
            if (AppUtility.IsOrderSeller())
                Navigation.PushAsync(new SellerOrderProductsPage());
            else
                AppUtility.Toast("شما فروشنده این بخش نیستید در غیر اینصورت با پشتیبانی هماهنگ کنید.");
        }

        private void BtnSellerProductComments_OnClicked(object sender, EventArgs e)
        {
            AppUtility.GetDialog().Toast("به زودی");
        }

        /// <summary>
        /// Builds the link from the active seller's Id, which is set by SelectActiveSellerSummery.
        /// </summary>
        private async void BtnSellerOrderComments_OnClicked(object sender, EventArgs e)
        {
            var link =
                "https://seller-shop.example/app/OrderComments?id=" + AppUtility.MySellerSummery.Id + "&page=1";
            await AppUtility.Tools.OpenBrowser(link);
        }

        private async void SellerAcc_OnTapped(object sender, EventArgs e)
        {
            await Navigation!.PushAsync(new SellerAccPage());
        }

        /// <summary>
        /// Ignores a null item and an item with no AppLink. The link is interpreted using the
        /// navigation of the application's MainPage, not this page.
        /// </summary>
        private void LvAds_OnItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            var sliderImage = (SliderImage)e.ItemData;
            if (sliderImage == null) return;
            var appLink = sliderImage.AppLink;

            if (appLink == null)
                return;

            var sliderLinkManager = new SliderLinkManager(appLink, Xamarin.Forms.Application.Current!.MainPage.Navigation);
            sliderLinkManager.Interpretation();
        }

        private void ImgBtnSearch_OnClicked(object sender, EventArgs e)
        {
            AppUtility.GetDialog().Toast("به زودی");
        }

        /// <summary>
        /// Returns null when the call fails, when Status is false, or when any exception is thrown,
        /// and the deserialized shop list otherwise. Callers must handle null.
        /// </summary>
        private async Task<List<SellerSummeryDto>> LoadShops()
        {
            try
            {
                var dialogs = AppUtility.GetDialog();
                var authorizeCall = AppUtility.GetAuthorizeCall();

                var progressDialog = dialogs.Loading("بارگذاری..");

                var result = await App.ServiceManager.GetSellerShopsAsync(authorizeCall);

                progressDialog?.Hide();
                progressDialog?.Dispose();

                if (result == null || !result.Status)
                {
                    return null;
                }

                return AppUtility.Deserialize<List<SellerSummeryDto>>(result.ReturnData.ToString());
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// A non-empty list makes its first shop active. An empty list replaces the app's root with
        /// a login page. A null list makes list.Count throw, and the catch also goes to the login
        /// page.
        /// </summary>
        private async void LoadDefaultShops()
        {
            try
            {
                var list = await LoadShops();

                if (list.Count > 0)
                {
                    SelectActiveSellerSummery(list.FirstOrDefault());
                }
                else
                {
                    Application.Current.MainPage = new NavigationPage(new LoginPage());
                }
            }
            catch (Exception e)
            {
                Application.Current.MainPage = new NavigationPage(new LoginPage());
            }
        }


        /// <summary>
        /// Stores the shop globally, then reads it back through GetActiveSellerSummery for the
        /// label. A null name is shown as an empty string.
        /// </summary>
        private void SelectActiveSellerSummery(SellerSummeryDto sellerSummeryDto)
        {
            AppUtility.MySellerSummery = sellerSummeryDto;
            LblSellerName.Text = AppUtility.GetActiveSellerSummery().Name ?? "";
        }

        /// <summary>
        /// Fetches a fresh shop list for each tap, which may be null, and subscribes the completion
        /// handler on the new popup.
        /// </summary>
        private async void SelectActiveSellerSummery_OnTapped(object sender, EventArgs e)
        {
            var popup = new SelectActiveSellerSummeryPopup(await LoadShops());
            popup.PopupSelectCompleted += SelectActiveSellerSummeryPopup_PopupSelectCompleted;
            await Navigation.PushPopupAsync(popup, true);
        }

        /// <summary>
        /// The shop picked in the popup becomes the active seller, the same way the first shop is
        /// chosen at startup.
        /// </summary>
        private void SelectActiveSellerSummeryPopup_PopupSelectCompleted(object? sender, SellerSummeryDto e)
        {
            SelectActiveSellerSummery(e);
        }
    }
}
