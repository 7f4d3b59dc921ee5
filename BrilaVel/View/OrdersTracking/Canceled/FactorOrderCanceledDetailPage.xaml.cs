/*
 * Shows the line items of one canceled order. The constructor builds a view model from the dto's
 * Id and binds it to the list view. When the view model raises LoadDataCompleted, the header
 * labels are filled with the order id, the total item count and the summed price. Tapping an
 * item's image finds that item by the tapped control's id and opens an edit page for its product
 * order, while the other two buttons either pop this page or open the support chat in a browser.
 */
using System;
using System.Linq;
using BrilaVel.Library;
using BrilaVel.Model.Orders;
using BrilaVel.View.Order;
using BrilaVel.ViewModel.OrdersTracking.Canceled;
using WelbeTra.Dto.Seller;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.OrdersTracking.Canceled
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FactorOrderCanceledDetailPage
    {
        public FactorOrderCanceledDetailPage(FactorOrderCanceledDto factorOrderCanceledDto)
        {
            InitializeComponent();

            // LoadData must run after InitializeComponent, because it writes to the named controls
            // that InitializeComponent creates.
            LoadData(factorOrderCanceledDto);
        }

        private void LoadData(FactorOrderCanceledDto factorOrderCanceledDto)
        {
            var factorOrderCanceledDetailVm = new FactorOrderCanceledDetailViewModel(factorOrderCanceledDto.Id);

            // The handler is attached before binding, so the totals are computed only once the
            // collection has been filled. For example, items with Count 2 and 3 and Price 1000 and
            // 2500 give 5 items and a total of 3,500, since the N0 format adds digit grouping and
            // drops decimals.
            factorOrderCanceledDetailVm.LoadDataCompleted += (b, e) =>
            {
                var countPackage = factorOrderCanceledDetailVm.FactorOrderCanceledDetailCollection.Sum(x => x.Count);
                var sumPrice = factorOrderCanceledDetailVm.FactorOrderCanceledDetailCollection.Sum(x => x.Price);

                LblFactorId.Text = $"مرسوله  {factorOrderCanceledDto.Id}";
                LblPakageDesc.Text = $"({countPackage} کالا)";
                LblSumPrice.Text = $"{sumPrice:N0} تومان";
            };


            // OpenEditOrderProductPage later reads this binding context back and casts it to the
            // view model to find the tapped item.
            LvFactorDetailList.BindingContext = factorOrderCanceledDetailVm;
        }

        private void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }

        private async void BtnSupportChat_OnClicked(object sender, EventArgs e)
        {
            await AppUtility.Tools.OpenBrowser(new Uri("https://belnerix.example/app/chat"));
        }

        private void OpenEditOrderProductPage_OnTapped(object sender, EventArgs e)
        {
            var id = AppUtility.GetAutomationId<FFImageLoading.Forms.CachedImage>(sender);
            // An id of zero means no usable id was read from the sender, so the tap is ignored.
            if (id == default(int))
                return;

            var listVm = (FactorOrderCanceledDetailViewModel)LvFactorDetailList.BindingContext;
            // The null-conditional covers a binding context that has not been set yet. An id that
            // matches no item also ends the handler.
            var factorOrderCanceledDetail = listVm?.FactorOrderCanceledDetailCollection.FirstOrDefault(x => x.Id == id);
            if (factorOrderCanceledDetail == null)
                return;

            // Only Id and Title are passed on, and Id is set from the item's ProductOrderId rather
            // than from its own Id.
            var orderProduct = new SellerOrderProduct
            {
                Id = factorOrderCanceledDetail.ProductOrderId,
                Title = factorOrderCanceledDetail.Name
            };
            Navigation.PushAsync(new EditSellerOrderProductPage(orderProduct));

        }
    }
}
