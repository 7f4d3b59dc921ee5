/*
 * Shows a seller's order products filtered by the selected category, and a switch that turns the
 * shop on or off on the server. Each appearance reads the shop's state from the service and
 * rebuilds the product list's view model for the current category. Choosing a category, or the
 * first category loading, rebuilds that view model the same way. Toggling the switch asks for
 * confirmation, and the switch is set back when the user declines or the service call fails.
 */
using System;
using System.Linq;
using Acr.UserDialogs;
using BrilaVel.Library;
using BrilaVel.Model.Orders;
using BrilaVel.ViewModel.Order;
using FFImageLoading.Forms;
using WelbeTra.Dto.Seller;
using WelbeTra.Enum;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.Order
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SellerOrderProductsPage : ContentPage
    {
        #region Fields

        /// <summary>
        /// True from the moment a toggle is handled until ChangeShopState finishes. While it is
        /// true, the Toggled events raised when the code sets the switch back return at once, so no
        /// second confirmation opens.
        /// </summary>
        bool _isEditingShopState = false;

        /// <summary>
        /// Null until a category is selected, so RefreshProduct then builds the view model with a
        /// null category Id.
        /// </summary>
        SellerOrderProductCatDto _selectedCat;

        #endregion


        #region Ctor

        public SellerOrderProductsPage()
        {
            InitializeComponent();
            BuildLayout();
        }

        #endregion


        #region Methods
        protected override void OnAppearing()
        {
            AppUtility.CheckNetAndPopPage(this);
            // RefreshProductStatus is async void and is not awaited, so RefreshProduct runs before
            // the shop state arrives.
            RefreshProductStatus();
            RefreshProduct();

            base.OnAppearing();
        }
        #endregion


        async void RefreshProductStatus()
        {
            IUserDialogs dialogs = AppUtility.GetDialog();
            // The service answers with the shop's on or off state in ReturnData, which sets the
            // switch below.
            ShopWorkTimeStatusCallerDto shopWorkTimeStatusCallerDto = new ShopWorkTimeStatusCallerDto()
            {
                AuthorizeCall = AppUtility.GetAuthorizeCall(),
                ShopId = AppUtility.GetActiveSellerSummery().Id
            };
            IProgressDialog progressDialog = dialogs.Loading("بارگذاری..");
            var res = await App.ServiceManager.GetShopWorkTimeStatusAsync(shopWorkTimeStatusCallerDto);
            progressDialog?.Hide();
            progressDialog?.Dispose();
            // A null result or a false Status leaves the page, because the switch would have no
            // known state to show.
            if (res == null)
            {
                AppUtility.PopPage(this);
                return;
            }

            if (!res.Status)
            {
                AppUtility.GetDialog().Toast(res.Messages);
                AppUtility.PopPage(this);
                return;
            }

            // Detached while the switch is set from the server and attached again after it, once,
            // although this runs on every appearance, so the server's value raises no
            // confirmation.
            SwhShopState.Toggled -= SwhShopState_OnToggled;
            SwhShopState.IsToggled = Convert.ToBoolean(res.ReturnData);
            SwhShopState.Toggled += SwhShopState_OnToggled;
        }

        void RefreshProduct()
        {
            // A new view model is bound each time, so the list shows a fresh load for the given
            // category rather than an updated old collection.
            SellerOrderProductsViewModel viewModel = new SellerOrderProductsViewModel(_selectedCat?.Id);
            LvSellerOrderProduct.BindingContext = viewModel;
        }

        private void BtnFilter_OnClicked(object sender, EventArgs e)
        {

        }

        private void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
            AppUtility.PopPage(this);
        }

        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // The tapped image's AutomationId holds the product Id, which is looked up in the
            // list's current collection.
            int productId = AppUtility.GetAutomationId<CachedImage>(sender);
            SellerOrderProductsViewModel viewModel = (SellerOrderProductsViewModel) LvSellerOrderProduct.BindingContext;
            if (viewModel == null)
            {
                return;
            }

            var sellerProduct = viewModel.SellerOrderProductCollection.FirstOrDefault(x => x.Id == productId);
            if (sellerProduct == null)
            {
                return;
            }

            Navigation.PushAsync(new EditSellerOrderProductPage(sellerProduct), true);
        }

        private void LvSellerOrderProductCat_OnSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            // Only the first newly added item is used. When nothing was added, the category
            // becomes null and the list is rebuilt with a null Id.
            _selectedCat = (SellerOrderProductCatDto) e.AddedItems.FirstOrDefault();
            RefreshProduct();
        }

        private void LvSellerOrderProduct_OnItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            if (e.ItemData == null)
            {
                return;
            }
            var sellerProduct = (SellerOrderProduct)e.ItemData;



            if (sellerProduct == null)
            {
                return;
            }

            Navigation.PushAsync(new EditSellerOrderProductPage(sellerProduct), true);
        }
        private void SellerOrderProductCatsViewModel_OnLoadDataCompleted(object sender, int e)
        {
            try
            {
                var viewModel = (SellerOrderProductCatsViewModel)LvSellerOrderProductCat.BindingContext;
                // The event argument is used as a count. Selecting the first category raises the
                // selection change handler, which loads that category's products.
                if (e > 0)
                {
                    LvSellerOrderProductCat.SelectedItem = viewModel.SellerOrderProductCatDtoCollection[0];
                }
            }
            catch { }
        }

        private async void BtnChangeOrderProductStatus_OnClicked(object sender, EventArgs e)
        {
            // The button's AutomationId holds the order product Id.
            int orderProductId = AppUtility.GetAutomationId<Button>(sender);
            SellerOrderProductsViewModel viewModel = (SellerOrderProductsViewModel)LvSellerOrderProduct.BindingContext;
            if (viewModel == null)
            {
                return;
            }

            var orderProduct = viewModel.SellerOrderProductCollection.FirstOrDefault(x => x.Id == orderProductId);
            if (orderProduct == null)
            {
                return;
            }

            IUserDialogs dialogs = AppUtility.GetDialog();
            ChangeAvailableSellerOrderProductCallerDto availableCallerDto = new ChangeAvailableSellerOrderProductCallerDto()
            {
                AuthorizeCall = AppUtility.GetAuthorizeCall(),
                OrderProductId = orderProduct.Id,
                ChangeAvailableSellerOrderProduct = orderProduct.Status == ChangeAvailableSellerOrderProductMode.Active ? ChangeAvailableSellerOrderProductMode.DeActive : ChangeAvailableSellerOrderProductMode.Active
            };
            IProgressDialog progressDialog = dialogs.Loading("بارگذاری..");
            var result = await App.ServiceManager.ChangeAvailableSellerOrderProductAsync(availableCallerDto);
            progressDialog?.Hide();
            progressDialog?.Dispose();
            if (result == null)
            {
                return;
            }

            // Every non-null result is toasted, but the list is rebuilt only when Status is true.
            dialogs.Toast(result.Messages);
            if (result.Status)
            {
                RefreshProduct();
            }
        }

        private void BtnCreateNew_OnClicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new CreateSellerOrderProductPage(), true);
        }

        private void SwhShopState_OnToggled(object sender, ToggledEventArgs e)
        {
            if(_isEditingShopState)
                return;

            _isEditingShopState = true;
            IUserDialogs dialogs = AppUtility.GetDialog();
            // By the time Toggled fires, IsToggled already holds the new value, so the message
            // names the change the user has just made.
            string actionText = SwhShopState.IsToggled ? "فعال کردن" : "غیر فعال کردن";
            ConfirmConfig confirm = new ConfirmConfig()
            {
                Message = "برای " + actionText + " فروشگاه مطمئن هستید؟ ",
                OkText = "بلی",
                CancelText = "خیر",
                OnAction = ChangeShopState
            };
            // The confirmation's answer arrives in ChangeShopState, which clears the guard flag.
            // Until then, further toggles are ignored.
            dialogs.Confirm(confirm);
        }

        async void ChangeShopState(bool confirmed)
        {
            if (confirmed)
            {
                IUserDialogs dialogs = AppUtility.GetDialog();

                // On sends the switch's current value, which is the state the user confirmed.
                ShopWorkTimeStatusDto shopWorkTimeStatusCallerDto = new ShopWorkTimeStatusDto()
                {
                    AuthorizeCall = AppUtility.GetAuthorizeCall(),
                    ShopId = AppUtility.GetActiveSellerSummery().Id,
                    On = SwhShopState.IsToggled
                };
                IProgressDialog progressDialog = dialogs.Loading("بارگذاری..");
               var res = await App.ServiceManager.ChangeShopWorkTimeStatusAsync(shopWorkTimeStatusCallerDto);
               progressDialog?.Hide();
               progressDialog?.Dispose();
               // Setting the switch back raises Toggled, which returns at once because the flag is
               // still true. The flag is cleared only after that.
               if (res == null)
                {
                    SwhShopState.IsToggled = !SwhShopState.IsToggled;
                    _isEditingShopState = false;
                    return;
                }

                if (!res.Status)
                {
                    // On a failed Status the switch is set back, and the server's message is still
                    // toasted.
                    SwhShopState.IsToggled = !SwhShopState.IsToggled;
                }

                dialogs.Toast(res.Messages);

                
            }
            else
            {
                // A declined confirmation puts the switch back to the value it had before the tap.
                SwhShopState.IsToggled = !SwhShopState.IsToggled;
            }
            _isEditingShopState = false;
        }
    }
}
