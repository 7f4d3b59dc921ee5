using BrilaVel.Model.Orders;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.Order
{
    public partial class SellerOrderProductsPage : ContentPage
    {
        /// <summary>
        /// The binding paths come from nameof on SellerOrderProduct, so renaming a property there
        /// updates them at compile time.
        /// </summary>
        private static DataTemplate CreateOrderProductTemplate()
        {
            // The factory runs once per row, so every row gets its own set of controls and
            // bindings.
            return new DataTemplate(() =>
            {
                var productImage = new Image();
                productImage.SetBinding(Image.SourceProperty, nameof(SellerOrderProduct.Image));

                var titleLabel = new Label();
                titleLabel.SetBinding(Label.TextProperty, nameof(SellerOrderProduct.Title));

                var descriptionLabel = new Label();
                descriptionLabel.SetBinding(Label.TextProperty, nameof(SellerOrderProduct.Description));

                var statusLabel = new Label();
                statusLabel.SetBinding(Label.TextProperty, nameof(SellerOrderProduct.StatusName));

                var itemsLayout = new StackLayout();
                itemsLayout.SetBinding(BindableLayout.ItemsSourceProperty, nameof(SellerOrderProduct.OrderProductItems));

                var statusTap = new TapGestureRecognizer();
                statusTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, nameof(SellerOrderProduct.Id));
                statusLabel.GestureRecognizers.Add(statusTap);

                var container = new StackLayout
                {
                    Children =
                    {
                        productImage,
                        titleLabel,
                        descriptionLabel,
                        statusLabel,
                        itemsLayout,
                    }
                };
                // The row's root container exposes the product Id through ClassId, in its string
                // form.
                container.SetBinding(Element.ClassIdProperty, nameof(SellerOrderProduct.Id));
                return container;
            });
        }
    }
}
