/*
 * Builds, in code, the row template for an order list on the orders tracking page. Each row is a
 * card holding: a header with the order Id and delivery date, a thin separator, the insert date, a
 * horizontal list of the order's images, and a footer with a detail button and the price. All
 * labels and the button share one bold font, looked up first in the page's resources and then in
 * the application's. Every value is bound by property name, so it resolves against whatever item
 * the list assigns to that row.
 */
using System;
using System.Collections.Generic;
using Acr.UserDialogs;
using BrilaVel.Library;
using WelbeTra.Dto.Seller;
using Rg.Plugins.Popup.Services;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.Cards;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SelectionMode = Syncfusion.ListView.XForms.SelectionMode;

namespace BrilaVel.View.OrdersTracking
{
    public partial class OrdersTrackingPage : ContentPage
    {
        private bool _init = true;

        /// <summary>
        /// Page-level resources take precedence, so a page can override the application-wide font.
        /// The cast assumes the stored value is a string.
        /// </summary>
        private string GetBoldFontOfPage()
        {
            if (Resources != null && Resources.TryGetValue("BoldFont", out var value))
            {
                return (string) value;
            }

            // Reached when the page has no resources or no such key. The indexer is used here, not
            // TryGetValue, so the key must exist at application level.
            return (string) Application.Current.Resources["BoldFont"];
        }

        /// <summary>
        /// Returns object because it is meant as the factory passed to a DataTemplate. Each call
        /// builds a fresh cell, so no row shares controls with another.
        /// </summary>
        private object LoadOrderTemplate()
        {
            var boldFont = GetBoldFontOfPage();

            var cell = new ViewCell();
            // Zero margin and corner radius make the cards sit flush and square against each
            // other.
            var card = new SfCardView
            {
                Margin = new Thickness(0),
                CornerRadius = new Thickness(0)
            };
            var stackMain = new StackLayout { Orientation = StackOrientation.Vertical };

            var stackHeader = new StackLayout
            {
                Margin = new Thickness(10, 0),
                Orientation = StackOrientation.Horizontal
            };

            var lblFactor = new Label
            {
                FontFamily = boldFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = Color.Black
            };
            // The header's two labels both expand and are aligned start and end, so the order Id
            // and delivery date sit at opposite sides of the same line.
            lblFactor.SetBinding(Label.TextProperty, "Id", stringFormat: "فاکتور : {0}");
            stackHeader.Children.Add(lblFactor);

            var lblDelivery = new Label
            {
                FontFamily = boldFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                TextColor = Color.Black
            };
            lblDelivery.SetBinding(Label.TextProperty, "DeliveryDateStr", stringFormat: " تحویل : {0}");
            stackHeader.Children.Add(lblDelivery);
            stackMain.Children.Add(stackHeader);

            var separator = new BoxView
            {
                Margin = new Thickness(10, 0),
                BackgroundColor = Color.LightGray,
                HeightRequest = 1
            };
            stackMain.Children.Add(separator);

            var stackInsert = new StackLayout
            {
                Margin = new Thickness(10, 0),
                Orientation = StackOrientation.Horizontal
            };
            var lblInsert = new Label
            {
                FontFamily = boldFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.End
            };
            lblInsert.SetBinding(Label.TextProperty, "PersianInsertDateStr", stringFormat: " ثبت : {0}");
            stackInsert.Children.Add(lblInsert);
            stackMain.Children.Add(stackInsert);

            // Forced left-to-right so the image strip scrolls the same way whatever the page's
            // flow direction. Each image gets its own nested template.
            var imagesList = new SfListView
            {
                AutoFitMode = AutoFitMode.DynamicHeight,
                FlowDirection = FlowDirection.LeftToRight,
                IsScrollBarVisible = false,
                Orientation = Orientation.Horizontal,
                SelectionMode = SelectionMode.Multiple,
                ItemTemplate = new DataTemplate(LoadOrderImageTemplate)
            };
            imagesList.SetBinding(SfListView.ItemsSourceProperty, "ImagesList");
            stackMain.Children.Add(imagesList);

            var stackFooter = new StackLayout
            {
                Margin = new Thickness(10),
                Orientation = StackOrientation.Horizontal
            };
            // A fixed height of 25 keeps the detail button compact inside the footer.
            var stackButton = new StackLayout
            {
                HeightRequest = 25,
                Orientation = StackOrientation.Horizontal
            };

            var btnDetail = new Button
            {
                Padding = new Thickness(0),
                BackgroundColor = Color.White,
                BorderColor = Color.WhiteSmoke,
                BorderWidth = 2,
                FontFamily = boldFont,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "جزئیات",
                TextColor = Color.Black
            };
            // Puts the row's order Id on the button itself. All rows attach the same Clicked
            // handler, so the button is what carries the row's identity.
            btnDetail.SetBinding(Element.AutomationIdProperty, "Id");
            btnDetail.Clicked += BtnPreparationDetail_OnClicked;
            stackButton.Children.Add(btnDetail);
            stackFooter.Children.Add(stackButton);

            var lblPrice = new Label
            {
                FontFamily = boldFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                TextColor = Color.Red
            };
            // N0 gives group separators and no decimals; for example, a Price of 1250000 shows as
            // 1,250,000 under a culture using commas, followed by the currency word.
            lblPrice.SetBinding(Label.TextProperty, "Price", stringFormat: "{0:N0} تومان");
            stackFooter.Children.Add(lblPrice);
            stackMain.Children.Add(stackFooter);

            card.Content = stackMain;
            cell.View = card;
            return cell;
        }
    }
}
