/*
 * Shows the line items of one canceled invoice and lets the seller turn an item into one of their
 * own products. The constructor passes the invoice id to a view model, binds the list to it, and
 * fills the header labels once the view model reports that loading has finished. Tapping an item's
 * image finds that item by the id stored on the image and asks the service to convert it into a
 * product for the current shop. It then opens the edit page for the returned product, or shows the
 * service's messages.
 */
using System;
using System.Linq;
using Acr.UserDialogs;
using BrilaVel.Library;
using BrilaVel.Model;
using BrilaVel.Model.Products;
using BrilaVel.View.Product;
using BrilaVel.ViewModel.ProductsTracking.Canceled;
using FFImageLoading.Forms;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.ProductsTracking.Canceled
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FactorProductCanceledDetailPage : ContentPage
    {
        public FactorProductCanceledDetailPage(FactorProductCanceledDto factorProductCanceledDto)
        {
            InitializeComponent();
            LoadData(factorProductCanceledDto);
        }

        private void LoadData(FactorProductCanceledDto factorProductCanceledDto)
        {
            var factorProductCanceledDetailVm = new FactorProductCanceledDetailViewModel(factorProductCanceledDto.Id);
            // The handler is attached before binding, so the totals come from the loaded
            // collection. Rows with counts 2 and 3 show "(5 کالا)". Each row's Price is added as
            // stored, and the sum is formatted with group separators and no decimals.
            factorProductCanceledDetailVm.LoadDataCompleted += (b, e) =>
            {
                int cnt = factorProductCanceledDetailVm.FactorProductCanceledDetailCollection.Sum(x => x.Count);
                int sumPrice = factorProductCanceledDetailVm.FactorProductCanceledDetailCollection.Sum(x => x.Price);
                LblFactorId.Text = $"مرسوله  {factorProductCanceledDto.Id}";
                LblPakageDesc.Text = $"({cnt} کالا)";
                LblSumPrice.Text = $"{sumPrice:N0} تومان";
            };
            LvFactorDetailList.BindingContext = factorProductCanceledDetailVm;
        }

        private void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }

        private async void BtnSupportChat_OnClicked(object sender, EventArgs e)
        {
            await AppUtility.Tools.OpenBrowser(new Uri("https://seller-support.example/app/chat"));
        }

        private async void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // An id of 0 means the tapped image carries no usable item id, so nothing happens.
            int id = AppUtility.GetAutomationId<CachedImage>(sender);
            if (id == 0)
                return;
            // The null-conditional returns null when the list has no binding context, and the next
            // check then stops the handler.
            var detail = ((FactorProductCanceledDetailViewModel) LvFactorDetailList.BindingContext)?.FactorProductCanceledDetailCollection
                .FirstOrDefault(x => x.Id == id);
            if (detail == null)
                return;
            var userDialog = AppUtility.GetDialog();
            var caller = new ConvertFactorItemToProductSellerCaller()
            {
                AuthorizeCall = AppUtility.GetAuthorizeCall(),
                ShopId = AppUtility.MySellerSummery.Id,
                ProductId = detail.ProductId
            };
            var loading = userDialog.Loading("بارگذاری..");
            ResultValue resultValue = await App.ServiceManager.ConvertFactorItemToProductSellerAsync(caller);
            // The loading dialog is closed before the result is checked, so it closes on success,
            // failure and a null result.
            loading?.Hide();
            loading?.Dispose();
            if (resultValue == null)
                return;
            if (resultValue.Status)
            {
                // ReturnData is turned into a string and deserialized into the product that the
                // edit page receives.
                SellerProduct sellerProduct =
                    AppUtility.Deserialize<SellerProduct>(resultValue.ReturnData.ToString());
                await Navigation.PushAsync(new EditSellerProductPage(sellerProduct));
            }
            else
            {
                userDialog.Toast(resultValue.Messages);
            }
        }
    }
}
