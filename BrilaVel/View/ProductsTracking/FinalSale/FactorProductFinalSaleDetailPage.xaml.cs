/*
 * Shows the line items of one finalized sale order and turns a tapped item into an editable seller
 * product. The constructor builds a view model from the order's Id, binds it to the list view, and
 * subscribes to its load-completed event to fill header labels with the order id, total item count
 * and summed price. Tapping an item image finds that item by its automation id, asks the service
 * to convert it into a seller product, and opens the edit page with the result. Other buttons go
 * back or open the support chat in a browser.
 */
using WelbeTra;
using BrilaVel.Library;
using BrilaVel.ViewModel.ProductsTracking.FinalSale;
using BrilaVel.Model;
using BrilaVel.Model.Products;
using System;
using System.Linq;
using BrilaVel.View.Product;
using FFImageLoading.Forms;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.ProductsTracking.FinalSale
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FactorProductFinalSaleDetailPage : ContentPage
    {

        /// <summary>
        /// Builds the page's controls first, so the labels and list view exist before LoadData
        /// touches them.
        /// </summary>
        public FactorProductFinalSaleDetailPage(WelbeTra.Dto.Seller.FactorProductFinalSaleDto factorProductFinalSaleDto)
        {
            InitializeComponent();
            LoadData(factorProductFinalSaleDto);
        }
        private void LoadData(WelbeTra.Dto.Seller.FactorProductFinalSaleDto factorProductFinalSaleDto)
        {
            var factorProductFinalSaleDetailVm = new FactorProductFinalSaleDetailViewModel(factorProductFinalSaleDto.Id);
            // The header can only be filled after the view model has loaded its rows, so it is set
            // in the load-completed event. Count and Price are each summed over all rows, and
            // Price is not multiplied by Count; rows with counts 2 and 3 show 5 items.
            factorProductFinalSaleDetailVm.LoadDataCompleted += (b, e) =>
            {
                var sumCount = factorProductFinalSaleDetailVm.FactorProductFinalSaleDetailCollection.Sum(x => x.Count);
                var sumPrice = factorProductFinalSaleDetailVm.FactorProductFinalSaleDetailCollection.Sum(x => x.Price);
                LblFactorId.Text = $"مرسوله  {factorProductFinalSaleDto.Id}";
                LblPakageDesc.Text = $"({sumCount} کالا)";
                // N0 rounds to a whole number and adds group separators, for example 1250000 shows
                // as 1,250,000 under a culture that groups with commas.
                LblSumPrice.Text = $"{sumPrice:N0} تومان";
            };
            
            LvFactorDetailList.BindingContext = factorProductFinalSaleDetailVm;
        }
        private void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
            Navigation.PopAsync(true);
        }
        private async void BtnSupportChat_OnClicked(object sender, EventArgs e)
        {
            await AppUtility.Tools.OpenBrowser(new Uri("https://belnerix.example/app/chat"));
        }

        private async void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            var id = AppUtility.GetAutomationId<CachedImage>(sender);
            // An id of 0 means the tapped image gave no usable id, so the tap is ignored.
            if (id == 0) return;
            // This reads back the view model that LoadData bound, so the tapped item is matched
            // against the rows shown in the list.
            var factorProductFinalSaleDetailVm = (FactorProductFinalSaleDetailViewModel)LvFactorDetailList.BindingContext;
            var factorProductFinalSaleDetail = factorProductFinalSaleDetailVm?.FactorProductFinalSaleDetailCollection.FirstOrDefault(x => x.Id == id);
            if (factorProductFinalSaleDetail == null) return;
            var dialog = AppUtility.GetDialog();
            var convertFactorItemToProductSellerCaller =
                new WelbeTra.Dto.Seller.ConvertFactorItemToProductSellerCaller
                {
                    AuthorizeCall = AppUtility.GetAuthorizeCall(),
                    ShopId = AppUtility.MySellerSummery.Id,
                    ProductId = factorProductFinalSaleDetail.ProductId
                };
            var progressDialog = dialog.Loading("بارگذاری..");
            var result = await App.ServiceManager.ConvertFactorItemToProductSellerAsync(convertFactorItemToProductSellerCaller);
            progressDialog?.Hide();
            progressDialog?.Dispose();
            // A null result ends the tap silently. A result with Status false shows its messages
            // as a toast instead of navigating.
            if (result == null) return;
            if (result.Status)
            {
                // ReturnData is turned into a string and then deserialized into the SellerProduct
                // that the edit page receives.
                var sellerProduct = AppUtility.Deserialize<SellerProduct>(result.ReturnData.ToString());
                await Navigation.PushAsync(new EditSellerProductPage(sellerProduct));
            }
            else
            {
                dialog.Toast(result.Messages);
            }
        }
    }
}
