/*
 * Shows the lines of one shipment that is on delivery and lets the seller turn a tapped line into
 * an editable product of their own shop. The constructor builds a view model from the shipment's
 * Id and makes it the list's binding context. That context is later read back by the image tap
 * handler to find the tapped line. The handler then calls the conversion service and opens the
 * product editor or shows the returned messages.
 */
using System;
using System.Linq;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BrilaVel.Library;
using BrilaVel.Model;
using BrilaVel.Model.Products;
using BrilaVel.View.Product;
using BrilaVel.ViewModel.ProductsTracking.OnDelivery;
using FFImageLoading.Forms;
using WelbeTra.Dto.Seller;

namespace BrilaVel.View.ProductsTracking.OnDelivery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FactorProductOnDeliveryDetailPage : ContentPage
    {
        public FactorProductOnDeliveryDetailPage(FactorProductOnDeliveryDto factorProductOnDeliveryDto)
        {
            InitializeComponent();

            LoadData(factorProductOnDeliveryDto);
        }

        private void LoadData(FactorProductOnDeliveryDto factorProductOnDeliveryDto)
        {
            FactorProductOnDeliveryDetailViewModel factorProductOnDeliveryDetailVm = new FactorProductOnDeliveryDetailViewModel(factorProductOnDeliveryDto.Id);
            // The handler is attached before the view model is given to the list, so a completion
            // raised after binding fills the header labels.
            factorProductOnDeliveryDetailVm.LoadDataCompleted += (object b, int e) =>
            {
                // Count and Price are summed line by line, with Price not multiplied by Count. For
                // example, lines (Count 2, Price 1000) and (Count 3, Price 2500) give 5 pieces and
                // 3500, which N0 shows as "3,500". An empty collection gives 0 for both.
                int pcs = factorProductOnDeliveryDetailVm.FactorProductOnDeliveryDetailCollection.Sum(x => x.Count);
                int price = factorProductOnDeliveryDetailVm.FactorProductOnDeliveryDetailCollection.Sum(x => x.Price);

                LblFactorId.Text = $"مرسوله  {factorProductOnDeliveryDto.Id}";
                LblPakageDesc.Text = $"({pcs} کالا)";
                LblSumPrice.Text = $"{price:N0} تومان";
            };
            LvFactorDetailList.BindingContext = factorProductOnDeliveryDetailVm;
        }

        private void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }

        private async void BtnSupportChat_OnClicked(object sender, EventArgs e)
        {
            await AppUtility.Tools.OpenBrowser(new Uri("https://support.example/app/chat"));
        }

        private async void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // An id of 0 means the image carries no usable line Id, so nothing happens.
            int id = AppUtility.GetAutomationId<CachedImage>(sender);
            if (id == 0)
                return;

            // A null binding context or an Id with no matching line makes the pattern fail, and
            // the tap is ignored.
            if (!(((FactorProductOnDeliveryDetailViewModel)LvFactorDetailList.BindingContext)?.FactorProductOnDeliveryDetailCollection
                .FirstOrDefault(x => x.Id == id) is FactorProductOnDeliveryDetail factorProductOnDeliveryDetail))
                return;

            var userDialogs = AppUtility.GetDialog();

            var convertFactorItemToProductCaller = new ConvertFactorItemToProductSellerCaller()
            {
                AuthorizeCall = AppUtility.GetAuthorizeCall(),
                ShopId = AppUtility.MySellerSummery.Id,
                ProductId = factorProductOnDeliveryDetail.ProductId
            };

            var progressDialog = userDialogs.Loading("بارگذاری..");
            var result = await App.ServiceManager.ConvertFactorItemToProductSellerAsync(convertFactorItemToProductCaller);
            // The loader is closed before the result is checked, so it never stays open on a null
            // or failed result.
            progressDialog?.Hide();
            progressDialog?.Dispose();

            // A null result ends the tap with no message to the user.
            if (result == null)
                return;

            if (result.Status)
            {
                // ReturnData is turned into text and deserialized as a SellerProduct for the edit
                // page.
                var productObject = result.ReturnData.ToString();
                var product = AppUtility.Deserialize<SellerProduct>(productObject);
                await Navigation.PushAsync(new EditSellerProductPage(product));
            }
            else
                userDialogs.Toast(result.Messages);
        }
    }
}
