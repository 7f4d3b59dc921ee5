/*
 * Builds the two cell templates for the seller's category list and handles the button that
 * switches a product between available and unavailable. InitCatTemplates assigns both templates,
 * and each template reads its bold font through GetBoldFont. The click handler finds the tapped
 * product in the view model's search results, sends an availability change for it, shows the
 * returned messages and refreshes the products when the call succeeds.
 */
using BrilaVel.Library;
using BrilaVel.Model.Products;
using BrilaVel.ViewModel.Product;
using WelbeTra.Dto.Seller;
using WelbeTra.Enum;
using System;
using System.Linq;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Cards;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.Product
{
	public partial class SellerProductsPage : ContentPage
	{
		#region Constructor

		/// <summary>
		/// The selected template differs from the normal one only in a black card with white text,
		/// so a chosen category stands out while the layout stays the same.
		/// </summary>
		private void InitCatTemplates()
		{
			LvSellerProductCat.ItemTemplate = CreateProductCatTemplate();
			LvSellerProductCat.SelectedItemTemplate = CreateSelectedProductCatTemplate();
		}
        #endregion
        #region Template

        /// <summary>
        /// Looks in the page's own resources first and then in the application's. It returns null
        /// when neither one defines "BoldFont" or when the stored value is not a string.
        /// </summary>
        private string GetBoldFont()
        {
            if (Resources != null && Resources.TryGetValue("BoldFont", out var font))
                return font as string;

            return Application.Current.Resources.TryGetValue("BoldFont", out font) ? font as string : null;
        }

        private DataTemplate CreateProductCatTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new Label
                {
                    FontFamily = GetBoldFont(),
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center
                };
                // The binding path is resolved against each category item, so it must match the
                // same Title property that the selected template binds through nameof.
                label.SetBinding(Label.TextProperty, "Title");

                return new ViewCell
                {
                    View = new SfCardView
                    {
                        Padding = new Thickness(7, 0),
                        BackgroundColor = Color.WhiteSmoke,
                        CornerRadius = new Thickness(10),
                        HasShadow = false,
                        Content = label
                    }
                };
            });
        }

        private DataTemplate CreateSelectedProductCatTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new Label
                {
                    FontFamily = GetBoldFont(),
                    TextColor = Color.White,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center
                };
                label.SetBinding(Label.TextProperty, nameof(SellerProductCatsDto.Title));

                return new ViewCell
                {
                    View = new SfCardView
                    {
                        Padding = new Thickness(7, 0),
                        BackgroundColor = Color.Black,
                        CornerRadius = new Thickness(10),
                        HasShadow = false,
                        Content = label
                    }
                };
            });
        }
        #endregion
        #region Event

        private async void BtnChangeAvailableSellerProduct_OnClicked(object sender, EventArgs e)
        {
            var id = AppUtility.GetAutomationId<Button>(sender);
            // The button's automation id carries the product id. No request is sent if the binding
            // context is null or no loaded product has that id.
            var item = ((SellerProductsViewModel)LvSellerProduct.BindingContext)?.ProductSearchDtoCollection.FirstOrDefault(x => x.Id == id);
            if (item is null)
                return;

            var dialog = AppUtility.GetDialog();

            // The requested mode is the opposite of the current status: an Active product asks for
            // SellerUnAvailable, and any other status asks for SellerAvailable.
            var changeAvailableSellerProductCallerDto = new ChangeAvailableSellerProductCallerDto
            {
                AuthorizeCall = AppUtility.GetAuthorizeCall(),
                ProductId = item.Id,
                ChangeAvailableSellerProduct = item.Status == SellerProductStatus.Active
                    ? ChangeAvailableSellerProductMode.SellerUnAvailable
                    : ChangeAvailableSellerProductMode.SellerAvailable
            };

            var progressDialog = dialog.Loading("بارگذاری..");
            var result = await App.ServiceManager.ChangeAvailableSellerProductAsync(changeAvailableSellerProductCallerDto);
            // The loading dialog is closed before the null check, so it never stays on screen when
            // the service returns nothing.
            progressDialog?.Hide();
            progressDialog?.Dispose();

            if (result is null) return;
            dialog.Toast(result.Messages);

            // The product list is refreshed only when the service reports success, so the new
            // status shows up after the change.
            if (result.Status)
            {
                RefreshProduct();
            }
        }
        #endregion
    }
}
