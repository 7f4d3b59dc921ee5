/*
 * Shows the line items of one preparation shipment and their totals. The constructor builds a view
 * model from the DTO's id and binds it to the list. When the view model raises its load-completed
 * event, the header labels get the shipment id, total item count and total price. Tapping an item
 * image finds that row by the id carried on the image and opens an edit page for its product
 * order. The other buttons go back or open the support chat in a browser.
 */
using System;
using System.Linq;
using BrilaVel.Library;
using BrilaVel.Model;
using BrilaVel.Model.Orders;
using BrilaVel.View.Order;
using BrilaVel.ViewModel.OrdersTracking.Preparation;
using WelbeTra.Dto.Seller;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.OrdersTracking.Preparation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FactorOrderPreparationDetailPage
    {
        public FactorOrderPreparationDetailPage(FactorOrderPreparationDto factorOrderPreparationDto)
        {
            InitializeComponent();
            // Runs after InitializeComponent because it sets named controls such as the list and
            // labels.
            LoadData(factorOrderPreparationDto);
        }

        private void LoadData(FactorOrderPreparationDto factorOrderPreparationDto)
        {
            var factorOrderPreparationDetailVm =
                new FactorOrderPreparationDetailViewModel(factorOrderPreparationDto.Id);

            // The totals are computed in this handler because they depend on the collection the
            // view model reports as loaded.
            factorOrderPreparationDetailVm.LoadDataCompleted += (b, e) =>
            {
                int sumCount = factorOrderPreparationDetailVm.FactorOrderPreparationDetailCollection.Sum(x => x.Count);
                // Price is summed per row, not multiplied by Count: rows (2, 100) and (3, 50) give
                // a count of 5 and a price of 150.
                int sumPrice = factorOrderPreparationDetailVm.FactorOrderPreparationDetailCollection.Sum(x => x.Price);

                LblFactorId.Text = $"مرسوله  {factorOrderPreparationDto.Id}";
                LblPakageDesc.Text = $"({sumCount} کالا)";
                // N0 adds group separators and drops decimals, so 150000 shows as 150,000 in a
                // culture that uses commas.
                LblSumPrice.Text = $"{sumPrice:N0} تومان";
            };
            LvFactorDetailList.BindingContext = factorOrderPreparationDetailVm;
        }

        private void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }

        private async void BtnSupportChat_OnClicked(object sender, EventArgs e)
        {
            await AppUtility.Tools.OpenBrowser(new Uri("https://sellers-support.example/app/chat"));
        }

        private void OpenEditOrderProductPage_OnTapped(object sender, EventArgs e)
        {
            // An id of 0 means the tapped image has no usable id, so nothing opens.
            int id = AppUtility.GetAutomationId<FFImageLoading.Forms.CachedImage>(sender);
            if (id == 0) return;
            // This is the same view model that LoadData bound to the list.
            var factorOrderPreparationDetailVm = (FactorOrderPreparationDetailViewModel)LvFactorDetailList.BindingContext;
            var factorOrderPreparationDetail =
                factorOrderPreparationDetailVm?.FactorOrderPreparationDetailCollection.FirstOrDefault(x => x.Id == id);
            if (factorOrderPreparationDetail == null) return;

            // Only Id and Title are filled from the row for the edit page.
            var orderProduct = new SellerOrderProduct()
            {
                Id = factorOrderPreparationDetail.ProductOrderId,
                Title = factorOrderPreparationDetail.Name,
            };
            Navigation.PushAsync(new EditSellerOrderProductPage(orderProduct));


        }
    }
}
