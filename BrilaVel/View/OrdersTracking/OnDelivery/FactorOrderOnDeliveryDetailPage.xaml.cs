/*
 * Shows the items of one order that is out for delivery. The constructor builds a detail view
 * model from the order's Id and binds it to the list. The header labels are filled in only when
 * the view model raises LoadDataCompleted. Tapping a product image finds its line in the same
 * bound view model and opens that product's edit page.
 */
namespace BrilaVel.View.OrdersTracking.OnDelivery
{
    using System;
    using System.Linq;
    using static BrilaVel.Library.AppUtility;
    using BrilaVel.Model.Orders;
    using BrilaVel.View.Order;
    using BrilaVel.ViewModel.OrdersTracking.OnDelivery;
    using FFImageLoading.Forms;
    using WelbeTra.Dto.Seller;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FactorOrderOnDeliveryDetailPage : ContentPage
    {
        #region Constructor

        public FactorOrderOnDeliveryDetailPage(FactorOrderOnDeliveryDto factorOrderOnDeliveryDto)
        {
            InitializeComponent();

            // This must run after InitializeComponent, because it uses the named controls that the
            // XAML creates.
            LoadData(factorOrderOnDeliveryDto);
        }

        #endregion

        private void LoadData(FactorOrderOnDeliveryDto factorOrderOnDeliveryDto)
        {
            var factorOrderOnDeliveryDetailVm = new FactorOrderOnDeliveryDetailViewModel(factorOrderOnDeliveryDto.Id);

            // The handler is attached before the view model is bound, so the totals are worked out
            // from the finished collection. For example, lines with Count 2 and 3 give a total of
            // 5 items.
            factorOrderOnDeliveryDetailVm.LoadDataCompleted += (b, e) =>
            {
                var sumCount = factorOrderOnDeliveryDetailVm.FactorOrderOnDeliveryDetailCollection.Sum(x => x.Count);
                var sumPrice = factorOrderOnDeliveryDetailVm.FactorOrderOnDeliveryDetailCollection.Sum(x => x.Price);

                LblFactorId.Text = $"مرسوله  {factorOrderOnDeliveryDto.Id}";
                LblPakageDesc.Text = $"({sumCount} کالا)";
                // N0 rounds to a whole number and adds group separators.
                LblSumPrice.Text = $"{sumPrice:N0} تومان";
            };

            LvFactorDetailList.BindingContext = factorOrderOnDeliveryDetailVm;
        }

        private void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }

        private async void BtnSupportChat_OnClicked(object sender, EventArgs e)
        {
            await Tools.OpenBrowser(new Uri("https://seller-support.example/app/chat"));
        }

        private void OpenEditOrderProductPage_OnTapped(object sender, EventArgs e)
        {
            var productOrderDetailId = GetAutomationId<CachedImage>(sender);

            // An id of 0 means the tapped image gave no usable id, so the tap is ignored.
            if (productOrderDetailId == 0)
                return;

            // This reuses the view model that LoadData set, so the tapped id is matched against
            // the lines currently shown.
            var factorOrderOnDeliveryDetailVm = (FactorOrderOnDeliveryDetailViewModel)this.LvFactorDetailList.BindingContext;

            var productOrderDetail = factorOrderOnDeliveryDetailVm?.FactorOrderOnDeliveryDetailCollection.FirstOrDefault(x => x.Id == productOrderDetailId);

            if (productOrderDetail == null)
                return;

            // Only the product order's Id and name are passed to the edit page.
            var sellerOrder = new SellerOrderProduct
            {
                Id = productOrderDetail.ProductOrderId,
                Title = productOrderDetail.Name
            };

            Navigation.PushAsync(new EditSellerOrderProductPage(sellerOrder));
        }
    }
}
