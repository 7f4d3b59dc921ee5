/*
 * Lets a seller search existing products and either add one to their shop or start creating a new
 * one under a chosen category. Typing more than three characters binds a fresh view model to the
 * list. Tapping a result asks for confirmation, then calls the service and opens the edit page.
 * The button instead confirms, loads categories into a modal SearchPage, and opens the create
 * page. Both flows push the next page onto the navigation of the SellerProductsPage found in the
 * main page's stack, then pop a modal page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acr.UserDialogs;
using BrilaVel.Library;
using BrilaVel.Model;
using BrilaVel.Model.Products;
using BrilaVel.ViewModel.Product;
using WelbeTra.Dto.Products;
using WelbeTra.Dto.Seller.Product;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SellerOrderProductCatDto = WelbeTra.Dto.Seller.SellerOrderProductCatDto;

namespace BrilaVel.View.Product
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SellerSearchNewProductPage
    {
        public SellerSearchNewProductPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each call makes a new view model from the trimmed search text and binds it to the list,
        /// replacing any earlier one.
        /// </summary>
        private void RefreshProduct()
        {
            var vm = new SellerSearchNewProductViewModel(TxtSearch.Text.Trim());
            vm.LoadDataCompleted+=SellerSearchNewProductVm_LoadDataCompleted;
            LvSellerProduct.BindingContext = vm;
        }

        private void SellerSearchNewProductVm_LoadDataCompleted(object sender, int e)
        {

        }

        private void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
            AppUtility.PopPage(this);
        }

        /// <summary>
        /// The length test uses the untrimmed text, so "abc" clears the list while "abc " (4
        /// characters) refreshes with the search text "abc".
        /// </summary>
        private void TxtSearch_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (e.NewTextValue.Length > 3)
            {
                RefreshProduct();
            }
            else
            {
                LvSellerProduct.BindingContext = null;
            }
        }

        private void ImageButton_OnClicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs OpenSelectProductCatPage only when the user accepts the confirmation.
        /// </summary>
        private void Button_OnClicked(object sender, EventArgs e)
        {
            AppUtility.GetDialog().Confirm(new ConfirmConfig
            {
                Title = "هشدار",
                Message = "آیا مطمئن هستید کالای یکسان وجود ندارد. درصورت وجود محصول شما تایید نخواهد شد؟",
                OkText = "بلی",
                CancelText = "خیر",
                OnAction = result =>
                {
                    if (!result) return;
                    OpenSelectProductCatPage();
                }
            });
        }

        /// <summary>
        /// Loads the categories for the current shop and shows them in a modal SearchPage. The
        /// chosen category is handled by SearchCatPage_SearchCompleted.
        /// </summary>
        async void OpenSelectProductCatPage()
        {
            var dialogs = AppUtility.GetDialog();
            var caller = new SellerCreateProductCatCallerDto
            {
                AuthorizeCall = AppUtility.GetAuthorizeCall(),
                ShopId = AppUtility.MySellerSummery.Id
            };
            var progressDialog = dialogs.Loading("بارگذاری..");
            var response =
                await App.ServiceManager.GetSellerCreateProductCatsAsync(caller);
            // The loading dialog is closed before any result is checked, so it is gone for both
            // the error toast and the next page.
            progressDialog?.Hide();
            progressDialog?.Dispose();
            if (response == null)
            {
                dialogs.Toast("خطا در دریافت اطلاعات");
                return;
            }
            if (response.Status)
            {
                // ReturnData is turned back into a string and deserialized. Each category's Id and
                // Title become a SearchData Id and Name, which is what SearchPage lists.
                var list = AppUtility.Deserialize<System.Collections.Generic.List<SellerOrderProductCatDto>>(response.ReturnData.ToString());
                var result = list.Select(x => new SearchData
                {
                    Id = x.Id,
                    Name = x.Title
                }).ToList();
                var searchPage = new SearchPage(result);
                searchPage.SearchCompleted += SearchCatPage_SearchCompleted;
                await Navigation.PushModalAsync(searchPage);
            }
            else
            {
                dialogs.Toast(response.Messages);
            }
        }

        /// <summary>
        /// Ignores a search that ended without a selection. Otherwise the chosen Id and Name become
        /// the category for CreateSellerProductPage.
        /// </summary>
        private async void SearchCatPage_SearchCompleted(object sender, SearchResult<SearchData> e)
        {
            if (!e.Status) return;
            // If no SellerProductsPage is in the main navigation stack, no create page opens, but
            // the modal page is still popped.
            var masterPage = Application.Current.MainPage.Navigation.NavigationStack.FirstOrDefault(x => x is SellerProductsPage);
            if (masterPage != null)
            {
                await masterPage.Navigation.PushAsync(new CreateSellerProductPage(new WelbeTra.Dto.Seller.Product.SellerCreateProductCatDto()
                {
                    Title = e.Result.Name,
                    Id = e.Result.Id
                }));
            }
            await Navigation.PopModalAsync();
        }

        /// <summary>
        /// Only SearchProductDto rows are handled. The caller is built before the confirmation and
        /// captured by the OnAction lambda.
        /// </summary>
        private void LvSellerProduct_OnItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            if (!(e.ItemData is SearchProductDto item)) return;
            var caller = new SellerAddToProductCaller
            {
                AuthorizeCall = AppUtility.GetAuthorizeCall(),
                ProductId = item.Id,
                ShopId=AppUtility.MySellerSummery.Id
            };
            AppUtility.GetDialog().Confirm(new ConfirmConfig
            {
                Title = item.Title,
                Message = "آیا مطمئن هستید؟",
                OkText = "بلی",
                CancelText = "خیر",
                OnAction = async result =>
                {
                    if (!result) return;
                    await AddExistsProduct(caller);
                }
            });
        }

        /// <summary>
        /// Sends the add request. On success, it deserializes the returned SellerProduct, opens
        /// EditSellerProductPage from the SellerProductsPage's navigation if one is found, and pops
        /// the modal page.
        /// </summary>
        private async System.Threading.Tasks.Task AddExistsProduct(SellerAddToProductCaller caller)
        {
            var dialogs = AppUtility.GetDialog();
            var progressDialog = dialogs.Loading("بارگذاری..");
            var response =
                await App.ServiceManager.SellerAddToProductAsync(caller);
            progressDialog?.Hide();
            progressDialog?.Dispose();
            if (response == null)
            {
                dialogs.Toast("خطا در دریافت اطلاعات");
                return;
            }
            if (response.Status)
            {
                var resultProduct = AppUtility.Deserialize<SellerProduct>(response.ReturnData.ToString());
                var masterPage = Application.Current.MainPage.Navigation.NavigationStack.FirstOrDefault(x => x is SellerProductsPage);
                if (masterPage != null)
                {
                    await masterPage.Navigation.PushAsync(new EditSellerProductPage(resultProduct));
                }
                await Navigation.PopModalAsync();
            }
            // Reached on both success and failure, so the server's messages are always shown as a
            // toast.
            dialogs.Toast(response.Messages);
        }
    }
}
