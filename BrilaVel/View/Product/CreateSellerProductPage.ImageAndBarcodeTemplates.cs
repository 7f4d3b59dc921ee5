/*
 * Builds two list-cell templates in code for the seller product page. One shows a product image
 * card with a delete button over it, and the other shows each bound item as white bold text on a
 * black rounded card. Every delete button is wired to one page click handler.
 */
using System;
using Xamarin.Forms;
using BrilaVel.ViewModel.Product;
using BrilaVel.Library;
using Syncfusion.ListView.XForms;
using System.Collections.Generic;
using System.Linq;
using BrilaVel.Model;
using FFImageLoading.Forms;
using Syncfusion.XForms.Cards;

namespace BrilaVel.View.Product
{
    public partial class CreateSellerProductPage : ContentPage
    {
        /// <summary>
        /// Expression-bodied, so each read of this property creates a new DataTemplate instead of
        /// reusing one.
        /// </summary>
        private DataTemplate ProductImageTemplate => new DataTemplate(() =>
        {
            var image = new CachedImage
            {
                Aspect = Aspect.AspectFill,
                HeightRequest = 120,
                WidthRequest = 120
            };
            image.SetBinding(CachedImage.SourceProperty, "Source");

            var deleteButton = new ImageButton
            {
                Padding = new Thickness(6),
                BackgroundColor = Color.WhiteSmoke,
                HeightRequest = 30,
                WidthRequest = 30,
                HorizontalOptions = LayoutOptions.End,
                Source = new FontImageSource
                {
                    FontFamily = (string)Application.Current.Resources["AwesomeRegular"],
                    Glyph = "\uF2ED",
                    Color = Color.Black,
                    Size = 20
                }
            };
            // The item's Id rides on the button's AutomationId, so the one shared click handler
            // can see which item's button raised the event.
            deleteButton.SetBinding(Element.AutomationIdProperty, "Id");
            deleteButton.Clicked += BtnDelProductImage_OnClicked;

            var layout = new AbsoluteLayout();
            // No layout bounds are set, so both children sit at the layout origin, and the button
            // is added second so it draws over the image.
            layout.Children.Add(image);
            layout.Children.Add(deleteButton);

            var card = new SfCardView
            {
                Margin = new Thickness(1),
                Padding = new Thickness(2),
                BackgroundColor = Color.WhiteSmoke,
                HasShadow = true,
                Content = layout
            };

            return new ViewCell { View = card };
        });

        private DataTemplate TextItemTemplate => new DataTemplate(() =>
        {
            var label = new Label
            {
                FontFamily = (string)Application.Current.Resources["BoldFont"],
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            // The "." path binds to the item itself, so a string item "Red" shows as Red.
            label.SetBinding(Label.TextProperty, ".");

            var card = new SfCardView
            {
                Padding = new Thickness(7, 0),
                BackgroundColor = Color.Black,
                CornerRadius = new Thickness(10),
                HasShadow = false,
                Content = label
            };

            return new ViewCell { View = card };
        });
    }
}
