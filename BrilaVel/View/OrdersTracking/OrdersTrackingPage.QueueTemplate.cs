/*
 * Builds, in code, the look of one order in the order queue list: a card with a header row
 * (invoice id and delivery date), a thin divider, the insert date, a horizontal list of images,
 * and a footer with a details button and the price. Every label binds to a property of the row's
 * binding context, so the same tree works for any item exposing Id, DeliveryDateStr,
 * PersianInsertDateStr, ImagesList and Price. The font name comes from FindResourceString.
 */
using System.Runtime.CompilerServices;
using FFImageLoading.Extensions;
using WelbeTra.Dto.Seller;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Cards;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.OrdersTracking
{
    public partial class OrdersTrackingPage : ContentPage
    {
        /// <summary>
        /// Checks the page's own dictionary first so a page-level entry wins over the app-wide one.
        /// If neither dictionary has the key, the Application indexer throws, and a non-string
        /// value makes the cast throw.
        /// </summary>
        private string FindResourceString(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (string)value;
            return (string)Application.Current.Resources[key];
        }

        /// <summary>
        /// Each call returns a brand-new view tree with its own controls and handler hookup, so no
        /// control is shared between rows.
        /// </summary>
        private object LoadOrderQueueItemTemplate()
        {
            // Looked up once and reused by every label and the button, so a missing BoldFont entry
            // makes the whole template fail before any control is built.
            var boldFont = FindResourceString("BoldFont");

            var invoiceLabel = new Label
            {
                FontFamily = boldFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = Color.Black
            };
            // The binding only fills the prefix text with Id; it resolves once the row's binding
            // context is set, and until then the label stays empty.
            invoiceLabel.SetBinding(Label.TextProperty, new Binding("Id", stringFormat: "فاکتور : {0}"));

            var deliveryLabel = new Label
            {
                FontFamily = boldFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                TextColor = Color.Black
            };
            deliveryLabel.SetBinding(Label.TextProperty, new Binding("DeliveryDateStr", stringFormat: " تحویل : {0}"));

            var headerLayout = new StackLayout
            {
                Margin = new Thickness(10, 0),
                Orientation = StackOrientation.Horizontal
            };
            headerLayout.Children.Add(invoiceLabel);
            headerLayout.Children.Add(deliveryLabel);

            var separator = new BoxView
            {
                Margin = new Thickness(10, 0),
                BackgroundColor = Color.LightGray,
                HeightRequest = 1
            };

            var insertDateLabel = new Label
            {
                FontFamily = boldFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.End
            };
            insertDateLabel.SetBinding(Label.TextProperty, new Binding("PersianInsertDateStr", stringFormat: " ثبت : {0}"));

            var insertDateLayout = new StackLayout
            {
                Margin = new Thickness(10, 0),
                Orientation = StackOrientation.Horizontal
            };
            insertDateLayout.Children.Add(insertDateLabel);

            // A nested list per card: its item template factory runs for each image, and the fixed
            // left-to-right flow keeps image order independent of the page's direction.
            var imagesListView = new SfListView
            {
                AutoFitMode = AutoFitMode.DynamicHeight,
                FlowDirection = FlowDirection.LeftToRight,
                IsScrollBarVisible = false,
                Orientation = Syncfusion.ListView.XForms.Orientation.Horizontal,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Multiple,
                ItemTemplate = new DataTemplate(LoadOrderImageTemplate)
            };
            imagesListView.SetBinding(SfListView.ItemsSourceProperty, new Binding("ImagesList"));

            var detailButton = new Button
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
            // Each button carries its own order's Id in AutomationId, while every row shares the
            // same Clicked handler.
            detailButton.SetBinding(Element.AutomationIdProperty, new Binding("Id"));
            detailButton.Clicked += BtnQueueDetail_OnClicked;

            // The fixed height of 25 keeps the details button short inside the footer row.
            var buttonLayout = new StackLayout
            {
                HeightRequest = 25,
                Orientation = StackOrientation.Horizontal
            };
            buttonLayout.Children.Add(detailButton);

            var priceLabel = new Label
            {
                FontFamily = boldFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                TextColor = Color.Red
            };
            // N0 rounds to no decimals and adds group separators in the current culture; for
            // example, 1250000 under an en-US culture shows as 1,250,000 followed by the currency
            // word.
            priceLabel.SetBinding(Label.TextProperty, new Binding("Price", stringFormat: "{0:N0} تومان"));

            var footerLayout = new StackLayout
            {
                Margin = new Thickness(10),
                Orientation = StackOrientation.Horizontal
            };
            footerLayout.Children.Add(buttonLayout);
            footerLayout.Children.Add(priceLabel);

            var contentLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical
            };
            contentLayout.Children.Add(headerLayout);
            contentLayout.Children.Add(separator);
            contentLayout.Children.Add(insertDateLayout);
            contentLayout.Children.Add(imagesListView);
            contentLayout.Children.Add(footerLayout);

            var card = new SfCardView
            {
                Margin = new Thickness(0),
                CornerRadius = new Thickness(0),
                Content = contentLayout
            };

            // The finished card is returned wrapped in a ViewCell rather than as a bare view.
            return new ViewCell { View = card };
        }
    }
}
