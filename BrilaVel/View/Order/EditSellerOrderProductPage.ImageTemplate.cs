namespace BrilaVel.View.Order {
    using Xamarin.Forms;

    public partial class EditSellerOrderProductPage : ContentPage {

        /// <summary>
        /// Builds one photo cell; the binding context is expected to be an image source value
        /// itself, since both bindings use the "." path.
        /// </summary>
        private object LoadDataTemplate() {
            global::FFImageLoading.Forms.CachedImage w = new global::FFImageLoading.Forms.CachedImage();
            global::Xamarin.Forms.AbsoluteLayout view0 = new global::Xamarin.Forms.AbsoluteLayout();
            global::Syncfusion.XForms.Cards.SfCardView t = new global::Syncfusion.XForms.Cards.SfCardView();
            global::Xamarin.Forms.ViewCell s = new global::Xamarin.Forms.ViewCell();
            t.Margin = new global::Xamarin.Forms.Thickness(1D);
            t.Padding = new global::Xamarin.Forms.Thickness(2D);
            t.BackgroundColor = global::Xamarin.Forms.Color.WhiteSmoke;
            t.HasShadow = true;
            w.Aspect = Aspect.AspectFill;
            w.HeightRequest = 120D;
            w.LoadingPlaceholder = (global::Xamarin.Forms.ImageSource)new global::FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("noImage.png");
            w.SetBinding(global::FFImageLoading.Forms.CachedImage.SourceProperty, ".");
            w.WidthRequest = 120D;
            // Added before the button so the button is drawn on top of the photo.
            view0.Children.Add(w);
            global::Xamarin.Forms.ImageButton ac = new global::Xamarin.Forms.ImageButton();
            ac.Padding = new global::Xamarin.Forms.Thickness(6D);
            // The delete handler can read the clicked photo from AutomationId, because it is bound
            // to the same item as the image.
            ac.SetBinding(global::Xamarin.Forms.Element.AutomationIdProperty, ".");
            ac.BackgroundColor = global::Xamarin.Forms.Color.WhiteSmoke;
            ac.Clicked += BtnDelProductImage_OnClicked;
            ac.HeightRequest = 30D;
            ac.HorizontalOptions = LayoutOptions.End;
            global::Xamarin.Forms.FontImageSource y = new global::Xamarin.Forms.FontImageSource();
            object fontFamily;
            // Page resources are checked first, then application resources; if neither has the
            // key, FontFamily becomes null and the default font is used.
            if (!Resources.TryGetValue("AwesomeRegular", out fontFamily))
                Application.Current.Resources.TryGetValue("AwesomeRegular", out fontFamily);
            y.FontFamily = fontFamily as string;
            // Glyph code point from the AwesomeRegular icon font; it draws the trash icon.
            y.Glyph = "\uF2ED";
            y.Color = global::Xamarin.Forms.Color.Black;
            y.Size = 20D;
            ac.Source = y;
            ac.WidthRequest = 30D;
            view0.Children.Add(ac);
            t.Content = view0;
            s.View = t;
            return s;
        }
    }
}
