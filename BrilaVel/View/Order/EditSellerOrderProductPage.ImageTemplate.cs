/*
 * Builds in code the list cell for one product image: a shadowed card holding an absolute layout
 * with a cached image and a delete button. Both controls bind to the item itself, and the button
 * carries that value in its AutomationId when it raises the delete click handler.
 */
namespace BrilaVel.View.Order {
    using FFImageLoading.Forms;
    using Syncfusion.XForms.Cards;
    using Xamarin.Forms;

    public partial class EditSellerOrderProductPage : ContentPage {

        /// <summary>
        /// Each call creates a new cell and new controls, returned as object.
        /// </summary>
        private object LoadDataTemplate() {
            CachedImage image = new CachedImage();
            AbsoluteLayout layout = new AbsoluteLayout();
            SfCardView card = new SfCardView();
            ViewCell cell = new ViewCell();
            card.Margin = new Thickness(1);
            card.Padding = new Thickness(2);
            card.BackgroundColor = Color.WhiteSmoke;
            card.HasShadow = true;
            image.Aspect = Aspect.AspectFill;
            image.HeightRequest = 120;
            image.LoadingPlaceholder = ImageSource.FromFile("noImage.png");
            // The "." path binds Source to the whole item rather than to one of its properties.
            image.SetBinding(CachedImage.SourceProperty, ".");
            image.WidthRequest = 120;
            layout.Children.Add(image);
            ImageButton deleteButton = new ImageButton();
            deleteButton.Padding = new Thickness(6);
            deleteButton.SetBinding(Element.AutomationIdProperty, ".");
            deleteButton.BackgroundColor = Color.WhiteSmoke;
            deleteButton.Clicked += BtnDelProductImage_OnClicked;
            deleteButton.HeightRequest = 30;
            deleteButton.HorizontalOptions = LayoutOptions.End;
            FontImageSource deleteIcon = new FontImageSource();
            object fontFamily;
            // Page resources are checked first, then application resources; if neither has a
            // string under the key, FontFamily ends up null.
            if (!Resources.TryGetValue("AwesomeRegular", out fontFamily))
                Application.Current.Resources.TryGetValue("AwesomeRegular", out fontFamily);
            deleteIcon.FontFamily = fontFamily as string;
            deleteIcon.Glyph = "\uF2ED";
            deleteIcon.Color = Color.Black;
            deleteIcon.Size = 20;
            deleteButton.Source = deleteIcon;
            deleteButton.WidthRequest = 30;
            // Neither child gets layout bounds, so both sit at the origin, with the later-added
            // button drawn over the image.
            layout.Children.Add(deleteButton);
            card.Content = layout;
            cell.View = card;
            return cell;
        }
    }
}
