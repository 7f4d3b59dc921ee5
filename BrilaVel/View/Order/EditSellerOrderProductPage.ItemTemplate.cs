/*
 * Builds the row template for a list of a seller's order product items: a white, shadowed card
 * holding a vertical stack of six labels for title, price, discount, sort, minimum order and
 * maximum order. Each label binds its text by property name to the row's binding context. Price
 * and discount get a currency format. The bold font is looked up in the page's resources first,
 * then in the application's.
 */
namespace BrilaVel.View.Order {
    using WelbeTra.Dto.Seller;
    using Syncfusion.XForms.Cards;
    using Xamarin.Forms;
    
    
    public partial class EditSellerOrderProductPage : ContentPage {
        
        /// <summary>
        /// N0 gives no decimals and adds group separators, so 1250000 shows as "1,250,000 تومان"
        /// under a culture that uses commas.
        /// </summary>
        private const string TomanFormat = "{0:N0} تومان";
        
        private ViewCell CreateOrderProductItemCell() {
            var details = new StackLayout {
                Padding = new Thickness(5, 0),
                Orientation = StackOrientation.Vertical
            };
            details.Children.Add(CreateItemLabel(nameof(EditOrderProductItemSellerDto.Title), null));
            details.Children.Add(CreateItemLabel(nameof(EditOrderProductItemSellerDto.Price), TomanFormat));
            details.Children.Add(CreateItemLabel(nameof(EditOrderProductItemSellerDto.Discount), TomanFormat));
            details.Children.Add(CreateItemLabel(nameof(EditOrderProductItemSellerDto.Sort), null));
            details.Children.Add(CreateItemLabel(nameof(EditOrderProductItemSellerDto.MinOrder), null));
            details.Children.Add(CreateItemLabel(nameof(EditOrderProductItemSellerDto.MaxOrder), null));
            
            var card = new SfCardView {
                Margin = new Thickness(2),
                Padding = new Thickness(0)
            };
            card.SetValue(SfCardView.BackgroundColorProperty, Color.White);
            card.SetValue(SfCardView.HasShadowProperty, true);
            card.SetValue(SfCardView.ContentProperty, details);
            
            return new ViewCell { View = card };
        }
        
        private Label CreateItemLabel(string path, string stringFormat) {
            var label = new Label {
                Padding = new Thickness(2),
                FontFamily = FindBoldFont(),
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Black
            };
            // A null format shows the bound value's plain string form.
            label.SetBinding(Label.TextProperty, new Binding(path, stringFormat: stringFormat));
            return label;
        }
        
        private string FindBoldFont() {
            // A page-level BoldFont wins over the application one, and each cast throws if the
            // stored value isn't a string.
            if (Resources != null && Resources.TryGetValue("BoldFont", out var value)) {
                return (string)value;
            }
            return (string)Application.Current.Resources["BoldFont"];
        }
    }
}
