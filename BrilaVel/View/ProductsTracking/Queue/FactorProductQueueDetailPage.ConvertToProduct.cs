/*
 * Turns a tapped queue-detail row into a seller product: the tapped image's automation id selects
 * a detail from the list's view model, and that detail's product id and the current shop id go to
 * the conversion service. On success the returned data opens the product editor; otherwise the
 * service messages are shown.
 */
using Acr.UserDialogs;
using BrilaVel.Library;
using BrilaVel.Model;
using BrilaVel.Model.Products;
using BrilaVel.View.Product;
using BrilaVel.ViewModel.ProductsTracking.Queue;
using FFImageLoading.Forms;
using WelbeTra.Dto.Seller;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.ProductsTracking.Queue
{
    public partial class FactorProductQueueDetailPage : ContentPage
    {
        private async void OnConvertToProductTapped(object sender, EventArgs e)
        {
            var id = AppUtility.GetAutomationId<CachedImage>(sender);
            // An id of 0 counts as no usable id and ends the handler.
            if (id == 0)
                return;

            var viewModel = (FactorProductQueueDetailViewModel)LvFactorDetailList.BindingContext;
            // The lookup matches the row's Id, but the request sends the detail's ProductId.
            var detail = viewModel?.FactorProductQueueDetailCollection.FirstOrDefault(x => x.Id == id);
            if (detail == null)
                return;

            var dialog = AppUtility.GetDialog();
            var caller = new ConvertFactorItemToProductSellerCaller
            {
                AuthorizeCall = AppUtility.GetAuthorizeCall(),
                ShopId = AppUtility.MySellerSummery.Id,
                ProductId = detail.ProductId
            };

            var loading = dialog.Loading("بارگذاری..");
            var result = await App.ServiceManager.ConvertFactorItemToProductSellerAsync(caller);
            // The loading dialog closes before the result is checked, so it goes away on every
            // path.
            loading?.Hide();
            loading?.Dispose();

            // A null result ends the handler without any message.
            if (result == null)
                return;

            if (result.Status)
            {
                // ReturnData is turned into text with ToString and then deserialized into a
                // SellerProduct.
                var product = AppUtility.Deserialize<SellerProduct>(result.ReturnData.ToString());
                await Navigation.PushAsync(new EditSellerProductPage(product), true);
            }
            else
            {
                dialog.Toast(result.Messages);
            }
        }
    }
}
