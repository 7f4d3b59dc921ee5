/*
 * Builds the item template for the page's queue list, in which each item is shown as a card. Every
 * cell the template creates gets its own set of controls, bound to that item's Id,
 * DeliveryDateStr, PersianInsertDateStr, ImagesList and Price. The card holds a header, a thin
 * separator, an insert-date row, a horizontal image list and a footer with a detail button and the
 * price. GetBoldFont supplies the font family that the labels and the button share.
 */
using BrilaVel.Library;
using FFImageLoading.Forms;
using WelbeTra.Dto.Seller;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Cards;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.ProductsTracking
{
    public partial class ProductsTrackingPage : ContentPage
    {
        /// <summary>
        /// Looks in the page's own resources first, so a page-level BoldFont overrides the
        /// application one. Otherwise it reads the application dictionary by indexer, which throws
        /// if the key is absent. The cast throws if the stored value is not a string.
        /// </summary>
        private string GetBoldFont()
        {
            if (Resources != null && Resources.TryGetValue("BoldFont", out var font))
                return (string)font;
            return (string)Application.Current.Resources["BoldFont"];
        }

        private DataTemplate CreateQueueItemTemplate()
        {
            // The factory runs once for each cell the list creates, so the font lookup, the
            // controls and the Clicked subscription are repeated for every cell.
            return new DataTemplate(() =>
            {
                var boldFont = GetBoldFont();

                var factorLabel = new Label
                {
                    FontFamily = boldFont,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start,
                    TextColor = Color.Black
                };
                // Binding paths resolve against the cell's BindingContext, which is the queue
                // item. The stringFormat inserts the bound value into the fixed caption.
                factorLabel.SetBinding(Label.TextProperty, new Binding("Id", stringFormat: "فاکتور : {0}"));

                var deliveryLabel = new Label
                {
                    FontFamily = boldFont,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.End,
                    TextColor = Color.Black
                };
                deliveryLabel.SetBinding(Label.TextProperty, new Binding("DeliveryDateStr", stringFormat: " تحویل : {0}"));

                // Both labels fill and expand, so they split the row; start and end alignment push
                // the Id and the delivery date to opposite sides.
                var headerLayout = new StackLayout
                {
                    Margin = new Thickness(10, 0),
                    Orientation = StackOrientation.Horizontal
                };
                headerLayout.Children.Add(factorLabel);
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

                // The nested list scrolls horizontally and DynamicHeight lets its height follow
                // its items. Each image cell comes from CreateProductImageTemplate.
                var imagesList = new SfListView
                {
                    AutoFitMode = AutoFitMode.DynamicHeight,
                    FlowDirection = FlowDirection.LeftToRight,
                    IsScrollBarVisible = false,
                    Orientation = Syncfusion.ListView.XForms.Orientation.Horizontal,
                    SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Multiple,
                    ItemTemplate = CreateProductImageTemplate()
                };
                imagesList.SetBinding(SfListView.ItemsSourceProperty, new Binding("ImagesList"));

                var btnQueueDetail = new Button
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
                // Binding AutomationId to the item's Id lets BtnQueueDetail_OnClicked read a
                // per-item value from the sender button.
                btnQueueDetail.SetBinding(Element.AutomationIdProperty, new Binding("Id"));
                btnQueueDetail.Clicked += BtnQueueDetail_OnClicked;

                // The fixed height of 25 limits the detail button's row height.
                var buttonLayout = new StackLayout
                {
                    HeightRequest = 25,
                    Orientation = StackOrientation.Horizontal
                };
                buttonLayout.Children.Add(btnQueueDetail);

                var priceLabel = new Label
                {
                    FontFamily = boldFont,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.End,
                    TextColor = Color.Red
                };
                // N0 rounds to whole numbers and adds group separators, so 1250000 becomes
                // "1,250,000" under a culture that groups with commas. The separator used depends
                // on the current culture.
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
                // The order of the Add calls sets the vertical order inside the card: header,
                // separator, insert date, images, then the footer.
                contentLayout.Children.Add(headerLayout);
                contentLayout.Children.Add(separator);
                contentLayout.Children.Add(insertDateLayout);
                contentLayout.Children.Add(imagesList);
                contentLayout.Children.Add(footerLayout);

                var card = new SfCardView
                {
                    Margin = new Thickness(0),
                    CornerRadius = new Thickness(0),
                    Content = contentLayout
                };

                // The card is wrapped in a ViewCell as the View, and the list creates one of these
                // for each item.
                return new ViewCell { View = card };
            });
        }
    }
}
