/*
 * Builds the cell templates for a list of seller order product categories in a light and a dark
 * style. Each template's factory creates a bold label bound to the item's Title and hands it to
 * CreateCardCell, which wraps it in a rounded, shadowless card inside a ViewCell.
 */
using WelbeTra.Dto.Seller;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Cards;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.Order
{
    public partial class SellerOrderProductsPage : ContentPage
    {
        private DataTemplate CreateLightCardTemplate()
        {
            return new DataTemplate(() =>
            {
                // If the resource is missing or not a string, the as cast yields null and the
                // label keeps its default font.
                var label = new Label
                {
                    FontFamily = FindResource("BoldFont") as string,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center
                };
                label.SetBinding(Label.TextProperty, "Title");

                return CreateCardCell(label, Color.WhiteSmoke);
            });
        }

        private DataTemplate CreateDarkCardTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new Label
                {
                    FontFamily = FindResource("BoldFont") as string,
                    TextColor = Color.White,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center
                };
                // nameof also resolves to "Title", so both templates bind the same property.
                label.SetBinding(Label.TextProperty, nameof(SellerOrderProductCatDto.Title));

                return CreateCardCell(label, Color.Black);
            });
        }

        private static ViewCell CreateCardCell(Xamarin.Forms.View content, Color background)
        {
            var card = new SfCardView
            {
                BackgroundColor = background,
                CornerRadius = new Thickness(10),
                HasShadow = false,
                Content = content
            };
            // Padding of 7 on the left and right and 0 on top and bottom is set through Layout's
            // bindable property.
            card.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(7, 0));

            return new ViewCell { View = card };
        }

        /// <summary>
        /// Page resources are checked before application resources, so a page key shadows an
        /// application key with the same name; null comes back when neither has it.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;

            var appResources = Application.Current?.Resources;
            if (appResources != null && appResources.TryGetValue(key, out value))
                return value;

            return null;
        }
    }
}
