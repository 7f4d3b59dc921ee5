/*
 * Shows the details of one preparation order and lets the seller open any of its items for
 * editing. The constructor builds a view model from the DTO's id and binds the item list to it.
 * When the view model reports that loading is done, the header labels are filled with the order
 * id, the item count and the total price. Tapping an item's image finds that item and asks the
 * service to convert its product into a seller product for the current shop. On success it opens
 * the edit page with the result; otherwise it toasts the returned messages.
 */
using System;
using BrilaVel.ViewModel.ProductsTracking.Preparation;
using WelbeTra.Dto.Seller;
using System.Linq;
using WelbeTra.Dto.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BrilaVel.Library;
using BrilaVel.Model;
using BrilaVel.View.Product;
using BrilaVel.Model.Products;
using FFImageLoading.Forms;
using Xamarin.Essentials;
using Acr.UserDialogs;

namespace BrilaVel.View.ProductsTracking.Preparation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FactorProductPreparationDetailPage : ContentPage
    {
        public FactorProductPreparationDetailPage(FactorProductPreparationDto factorProductPreparationDto)
        {
            InitializeComponent();
            // LoadData sets named controls that exist only after InitializeComponent, so these two
            // calls must stay in this order.
            LoadData(factorProductPreparationDto);
        }

        private void LoadData(FactorProductPreparationDto factorProductPreparationDto)
        {
            var factorProductPreparationDetailVm =
                new FactorProductPreparationDetailViewModel(factorProductPreparationDto.Id);
            // The handler is attached before binding so the totals can be computed once the
            // collection is filled.
            factorProductPreparationDetailVm.LoadDataCompleted += (b, e) =>
            {
                // Counts are summed across rows, so two rows with Count 2 and 3 give "(5 ...)".
                var itemCount = factorProductPreparationDetailVm.FactorProductPreparationDetailCollection.Sum(x => x.Count);
                // Price is summed per row as stored and is not multiplied by Count.
                var sumPrice = factorProductPreparationDetailVm.FactorProductPreparationDetailCollection.Sum(x => x.Price);

                LblFactorId.Text = $"مرسوله  {factorProductPreparationDto.Id}";
                LblPakageDesc.Text = $"({itemCount} کالا)";
                // N0 groups thousands and drops decimals, so 1250000 becomes "1,250,000" under an
                // English culture.
                LblSumPrice.Text = string.Format("{0:N0} تومان", sumPrice);
            };
            // Only the list holds the view model, and the tap handler reads it back from this
            // BindingContext.
            LvFactorDetailList.BindingContext = factorProductPreparationDetailVm;


        }

        private void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }

        private async void BtnSupportChat_OnClicked(object sender, EventArgs e)
        {
            await AppUtility.Tools.OpenBrowser(new Uri("https://seller.example/app/chat"));
        }

        private async void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            var id = AppUtility.GetAutomationId<CachedImage>(sender);
            // An id of 0 means the tapped image carried no usable id, so the tap is ignored.
            if (id != 0)
            {
                var viewModel = (FactorProductPreparationDetailViewModel)LvFactorDetailList.BindingContext;
                if (viewModel != null)
                {
                    var factorProductPreparationDetail =
                        viewModel.FactorProductPreparationDetailCollection.FirstOrDefault(x => x.Id == id);
                    if (factorProductPreparationDetail != null)
                    {

                        var dialog = AppUtility.GetDialog();
                        var caller = new ConvertFactorItemToProductSellerCaller
                        {
                            AuthorizeCall = AppUtility.GetAuthorizeCall(),
                            ShopId = AppUtility.MySellerSummery.Id,
                            ProductId = factorProductPreparationDetail.ProductId
                        };
                        IProgressDialog progressDialog = dialog.Loading("بارگذاری..");
                        var result = await App.ServiceManager.ConvertFactorItemToProductSellerAsync(caller);
                        // The progress dialog is closed before the result is checked, so it closes
                        // on success and on failure.
                        progressDialog?.Hide();
                        progressDialog?.Dispose();
                        // A null result shows no message at all.
                        if (result != null)
                        {
                            if (result.Status)
                            {
                                var product =
                                    AppUtility.Deserialize<SellerProduct>(result.ReturnData.ToString());
                                await Navigation.PushAsync(new EditSellerProductPage(product));
                            }
                            else
                            {
                                dialog.Toast(result.Messages);
                            }
                        }
                    }
                }
            }

        }
    }

}
