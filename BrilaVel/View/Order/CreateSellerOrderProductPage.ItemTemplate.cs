/*
 * Builds the visual for one product row of the seller order screen: a view cell holding a shadowed
 * white card with a vertical stack of six centred labels. Each label binds its text to one
 * property of the seller order product item DTO, with price and discount shown as whole numbers
 * followed by a fixed currency suffix.
 */
using WelbeTra.Dto.Seller;
using Syncfusion.XForms.Cards;
using Xamarin.Forms;

namespace BrilaVel.View.Order
{
    public partial class CreateSellerOrderProductPage : ContentPage
    {
        private sealed partial class OrderProductItemTemplate
        {
            /// <summary>
            /// Each call builds a new cell, card and label tree, so no views are shared between
            /// rows.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var viewCell = new ViewCell();

                var cardView = new SfCardView
                {
                    Margin = new Thickness(2d),
                    Padding = new Thickness(0d),
                    BackgroundColor = Color.White,
                    HasShadow = true
                };

                var stackLayout = new StackLayout
                {
                    Padding = new Thickness(5d, 0d),
                    Orientation = StackOrientation.Vertical
                };

                stackLayout.Children.Add(CreateItemLabel(nameof(CreateOrderProductItemSellerDto.Title)));
                // The N0 format rounds to no decimals and adds culture group separators, so
                // 1500000 shows as "1,500,000" plus the suffix.
                stackLayout.Children.Add(CreateItemLabel(nameof(CreateOrderProductItemSellerDto.Price), "{0:N0} تومان"));
                stackLayout.Children.Add(CreateItemLabel(nameof(CreateOrderProductItemSellerDto.Discount), "{0:N0} تومان"));
                stackLayout.Children.Add(CreateItemLabel(nameof(CreateOrderProductItemSellerDto.Sort)));
                stackLayout.Children.Add(CreateItemLabel(nameof(CreateOrderProductItemSellerDto.MinOrder)));
                stackLayout.Children.Add(CreateItemLabel(nameof(CreateOrderProductItemSellerDto.MaxOrder)));

                cardView.Content = stackLayout;
                viewCell.View = cardView;
                return viewCell;
            }

            /// <summary>
            /// A null stringFormat leaves the bound value shown without formatting.
            /// </summary>
            private static Label CreateItemLabel(string path, string stringFormat = null)
            {
                var label = new Label
                {
                    Padding = new Thickness(2d),
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Black
                };
                // Being a dynamic resource, the font updates if the "BoldFont" entry is later
                // replaced.
                label.SetDynamicResource(Label.FontFamilyProperty, "BoldFont");
                label.SetBinding(Label.TextProperty, new Binding(path, stringFormat: stringFormat));
                return label;
            }
        }
    }
}
