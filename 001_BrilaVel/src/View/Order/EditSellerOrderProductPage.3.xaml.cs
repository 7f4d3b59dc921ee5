using BrilaVel.MasterView;
using BrilaVel.Services.Api.Seller;
using FFImageLoading;
using WelbeTra.Dto.Seller;
using System;
using Microsoft.AppCenter.Analytics;
using BrilaVel.View.Checkout;
using Rg.Plugins.Popup.Extensions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Acr.UserDialogs;
using BrilaVel.Const;
using BrilaVel.Helper;
using BrilaVel.Services;
using Syncfusion.SfImageEditor.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.Order
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditSellerOrderProductPage : ContentPage
    {
        public EditSellerOrderProductPage(EditOrderProductItemSellerDto selectedProduct)
        {
            InitializeComponent();
            Controls = new CommonControlsViewModel();
            BindingContext = Controls;
            // The same instance is bound to the form and later sent to OrderApi, so edits typed
            // into the page are what get submitted.
            Controls.SelectedProduct = selectedProduct;
            ((MenuItem) ToolbarItems[0]).Command = new Command((async () =>
            {
                       // A title of only whitespace counts as empty; the return means nothing is
                       // tracked or sent.
                       if (string.IsNullOrWhiteSpace(Controls.SelectedProduct.Title))
                       {
                           await DisplayAlert("هشدار", "عنوان محصول را  وارد نمایید", "تائید");
                           return;
                       }
                       // Equal minimum and maximum pass; only a minimum strictly greater than the
                       // maximum is rejected.
                       if (Controls.SelectedProduct.MinOrder > Controls.SelectedProduct.MaxOrder)
                       {
                           await DisplayAlert("هشدار", "کمینه سفارش نمیتواند از بیشینه سفارش محصول بیشتر باشد", "تائید");
                           return;
                       }
                       // Recorded only after both checks pass.
                       Analytics.TrackEvent("CreateSellerOrderProductPage_submited");
                       Task.Run((async () =>
                   {
                       OrderApi.EditProduct(selectedProduct);
                   }));

                   UserDialogs.Instance.Loading();
                   var dto = await OrderApi.EditSellerOrderPageDetail(selectedProduct.ShopId);

                   // The popup is closed first; the page underneath is closed only when
                   // Setting.IsSetAppointmentSettins is on.
                   await Navigation.PopPopupAsync();
                   if (Setting.IsSetAppointmentSettins)
                   {
                       await Navigation.PopAsync();
                   }

                   // The loading indicator stays up until both pops finish.
                   UserDialogs.Instance.HideLoading();
               })
           );

        }
    }
}
