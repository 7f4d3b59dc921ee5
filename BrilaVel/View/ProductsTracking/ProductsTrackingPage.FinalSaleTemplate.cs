/*
 * Builds the list-row template for a final-sale item: each row is a card showing the invoice id
 * and delivery date, a registration date, a horizontal strip of images, a details button and the
 * price. The factory lambda builds a new control tree each time the template creates content, so
 * every cell owns its own controls and subscribes its own copy of the shared click handler. All
 * displayed values come from bindings on the row's item (Id, DeliveryDateStr,
 * PersianInsertDateStr, ImagesList, Price), so only the binding context changes per item.
 */
using Acr.UserDialogs;
using BrilaVel.Interface;
using BrilaVel.Library;
using Syncfusion.ListView.XForms;
using WelbeTra.Dto.Seller;
using Syncfusion.XForms.Cards;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.ProductsTracking
{
    public partial class ProductsTrackingPage : ContentPage
    {
        /// <summary>
        /// Returns a template, not a view; the lambda below runs once per realized cell, so every
        /// control and event subscription inside it is per cell.
        /// </summary>
        private DataTemplate CreateFinalSaleItemTemplate()
        {
            return new DataTemplate(() =>
            {
                // Resolves the bold font from the page's own resources first and falls back to the
                // application dictionary when the page has none or lacks the key.
                string boldFont = Resources != null && Resources.TryGetValue("BoldFont", out var font)
                    ? (string)font
                    : (string)Application.Current.Resources["BoldFont"];

                var invoiceLabel = new Label
                {
                    FontFamily = boldFont,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start,
                    TextColor = Color.Black
                };
                // The format string wraps the bound Id with a fixed prefix, so a null Id still
                // shows the prefix text.
                invoiceLabel.SetBinding(Label.TextProperty, "Id", stringFormat: "فاکتور : {0}");

                var deliveryLabel = new Label
                {
                    FontFamily = boldFont,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.End,
                    TextColor = Color.Black
                };
                // Header pairs a start-aligned invoice label with an end-aligned delivery label;
                // both FillAndExpand so they split the row between them.
                deliveryLabel.SetBinding(Label.TextProperty, "DeliveryDateStr", stringFormat: " تحویل : {0}");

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
                insertDateLabel.SetBinding(Label.TextProperty, "PersianInsertDateStr", stringFormat: " ثبت : {0}");

                var insertDateLayout = new StackLayout
                {
                    Margin = new Thickness(10, 0),
                    Orientation = StackOrientation.Horizontal
                };
                insertDateLayout.Children.Add(insertDateLabel);

                // Nested horizontal list for the item's images; DynamicHeight lets the row grow to
                // fit the image cells that LoadFinalSaleImageCell produces.
                var imagesListView = new SfListView
                {
                    AutoFitMode = AutoFitMode.DynamicHeight,
                    FlowDirection = FlowDirection.LeftToRight,
                    IsScrollBarVisible = false,
                    Orientation = Syncfusion.ListView.XForms.Orientation.Horizontal,
                    SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Multiple,
                    ItemTemplate = new DataTemplate(LoadFinalSaleImageCell)
                };
                imagesListView.SetBinding(SfListView.ItemsSourceProperty, "ImagesList");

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
                // Every row's button shares one Clicked handler, so the row's Id is bound onto
                // AutomationId as the only per-row value the button itself carries.
                detailButton.SetBinding(Element.AutomationIdProperty, "Id");
                detailButton.Clicked += BtnFinalSaleDetail_OnClicked;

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
                // N0 formats the price with the current culture's group separators and no
                // decimals, e.g. 1250000 becomes 1,250,000 followed by the currency word.
                priceLabel.SetBinding(Label.TextProperty, "Price", stringFormat: "{0:N0} تومان");

                var footerLayout = new StackLayout
                {
                    Margin = new Thickness(10),
                    Orientation = StackOrientation.Horizontal
                };
                // The footer puts the fixed-height button area on one side and the expanding red
                // price label on the other.
                footerLayout.Children.Add(buttonLayout);
                footerLayout.Children.Add(priceLabel);

                var contentLayout = new StackLayout
                {
                    Orientation = StackOrientation.Vertical
                };
                // Children are stacked top to bottom in this order: header, divider, registration
                // date, images, footer.
                contentLayout.Children.Add(headerLayout);
                contentLayout.Children.Add(separator);
                contentLayout.Children.Add(insertDateLayout);
                contentLayout.Children.Add(imagesListView);
                contentLayout.Children.Add(footerLayout);

                // Zero margin and corner radius make the cards sit edge to edge as square blocks.
                var card = new SfCardView
                {
                    Margin = new Thickness(0),
                    CornerRadius = new Thickness(0),
                    Content = contentLayout
                };

                // The card is wrapped in a ViewCell because the list expects cell content from the
                // template.
                return new ViewCell { View = card };
            });
        }
    }
}
