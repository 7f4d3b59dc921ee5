/*
 * Builds the item template for the order product image list, and InitImageTemplate installs it on
 * that list. Each item becomes a card holding a 120 by 120 cached image bound to the item's
 * Source, with a small delete button layered over it. The button takes the item's Id as its
 * automation id and sends its clicks to the page's delete handler.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using BrilaVel.Model;
using BrilaVel.ViewModel.Order;
using FFImageLoading.Forms;
using WelbeTra.Dto.Seller;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Cards;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Exception = System.Exception;

namespace BrilaVel.View.Order
{
    public partial class CreateSellerOrderProductPage : ContentPage
    {
        private void InitImageTemplate()
        {
            LvOrderProductImages.ItemTemplate = CreateOrderProductImageTemplate();
        }

        private DataTemplate CreateOrderProductImageTemplate()
        {
            // The factory runs once for each cell the list creates, so each cell gets its own
            // image, button and handler subscription.
            return new DataTemplate(() =>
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
                    HorizontalOptions = LayoutOptions.End,
                    Source = new FontImageSource
                    {
                        FontFamily = (string)Application.Current.Resources["AwesomeRegular"],
                        Glyph = "\uF2ED",
                        Color = Color.Black,
                        Size = 20
                    },
                    WidthRequest = 30
                };
                // Every button shares one click handler, so this bound Id is the value that tells
                // one item's button from another's.
                deleteButton.SetBinding(Element.AutomationIdProperty, "Id");
                deleteButton.Clicked += BtnDelProductImage_OnClicked;

                var layout = new AbsoluteLayout();
                // The button is added after the image so that it is drawn on top of it.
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
        }
    }
}
