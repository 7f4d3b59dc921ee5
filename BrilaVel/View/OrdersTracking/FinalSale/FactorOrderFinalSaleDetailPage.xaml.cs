/*
 * Shows the line items of one final-sale order: LoadData builds a view model from the DTO's Id and
 * binds it to the list, and when the view model raises LoadDataCompleted the header labels get the
 * order id, total item count and summed price. Tapping a product image finds its detail row and
 * opens an edit page for that product order, while the other buttons go back or open the support
 * chat in a browser.
 */
using System;
using System.Linq;
using WelbeTra.Dto.Seller;
using BrilaVel.Library;
using BrilaVel.Model.Orders;
using BrilaVel.View.Order;
using BrilaVel.ViewModel.OrdersTracking.FinalSale;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.OrdersTracking.FinalSale
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FactorOrderFinalSaleDetailPage : ContentPage
    {
        public FactorOrderFinalSaleDetailPage(FactorOrderFinalSaleDto factorOrderFinalSaleDto)
        {
            InitializeComponent();

            LoadData(factorOrderFinalSaleDto);
        }

        private void LoadData(FactorOrderFinalSaleDto factorOrderFinalSaleDto)
        {
            var factorOrderFinalSaleDetailVm =
                new FactorOrderFinalSaleDetailViewModel(factorOrderFinalSaleDto.Id);
            factorOrderFinalSaleDetailVm.LoadDataCompleted += (b, e) =>
            {
                // Totals are computed from the loaded collection; Price is summed as stored, not
                // multiplied by Count, so counts 2 and 3 give a header count of 5.
                var sumCount = factorOrderFinalSaleDetailVm.FactorOrderFinalSaleDetailCollection
                    .Sum(x => x.Count);
                var sumPrice = factorOrderFinalSaleDetailVm.FactorOrderFinalSaleDetailCollection
                    .Sum(x => x.Price);
                LblFactorId.Text = $"مرسوله  {factorOrderFinalSaleDto.Id}";
                LblPakageDesc.Text = $"({sumCount} کالا)";
                // N0 drops decimals and adds group separators, so 1250000 shows as 1,250,000 in a
                // comma-grouping culture.
                LblSumPrice.Text = $"{sumPrice:N0} تومان";
            };

            LvFactorDetailList.BindingContext = factorOrderFinalSaleDetailVm;
        }

        private void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }

        private async void BtnSupportChat_OnClicked(object sender, EventArgs e)
        {
            await AppUtility.Tools.OpenBrowser(new Uri("https://seller-support.example/app/chat"));
        }
        private void OpenEditOrderProductPage_OnTapped(object sender, EventArgs e)
        {
            var productOrderDetailId = AppUtility.GetAutomationId<FFImageLoading.Forms.CachedImage>(sender);
            // An id of zero means the tapped image carried no usable detail id, so nothing opens.
            if (productOrderDetailId == 0)
                return;
            var vm = ((FactorOrderFinalSaleDetailViewModel) LvFactorDetailList.BindingContext);
            var factorOrderFinalSaleDetail =
                vm?.FactorOrderFinalSaleDetailCollection.FirstOrDefault(x => x.Id == productOrderDetailId);
            if (factorOrderFinalSaleDetail == null)
                return;

            // Only Id and Title are filled on the product order passed to the edit page.
            var productOrder = new SellerOrderProduct
            {
                Id = factorOrderFinalSaleDetail.ProductOrderId,
                Title = factorOrderFinalSaleDetail.Name
            };
            Navigation.PushAsync(new EditSellerOrderProductPage(productOrder));
        }
    }
}
