/*
 * Builds a list-cell template that shows each bound item as a 100 by 100 cached image followed by
 * a thin gray divider, side by side with no gap.
 */
using System;
using Acr.UserDialogs;
using FFImageLoading.Forms;
using WelbeTra;
using WelbeTra.Dto.Seller;
using Microsoft.AppCenter.Analytics;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.OrdersTracking
{
    public partial class OrdersTrackingPage : ContentPage
    {
        private static DataTemplate CreateFinalSaleImageTemplate()
        {
            // The factory runs once per created cell, so each cell gets its own image, divider and
            // layout.
            return new DataTemplate(() =>
            {
                var image = new CachedImage
                {
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 100,
                    LoadingPlaceholder = ImageSource.FromFile("noImage.png"),
                    WidthRequest = 100
                };
                // Binding to "." uses the whole item as the image source, so each item must itself
                // be an image source or convertible to one.
                image.SetBinding(CachedImage.SourceProperty, ".");

                var separator = new BoxView
                {
                    BackgroundColor = Color.LightGray,
                    WidthRequest = 1
                };

                var stack = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0
                };
                stack.Children.Add(image);
                stack.Children.Add(separator);

                // Wrapped in a ViewCell so list views can host the layout.
                return new ViewCell { View = stack };
            });
        }
    }
}
