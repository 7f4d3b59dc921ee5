/*
 * Builds, in code, the list cell that shows one final-sale order as a card. The card stacks a
 * header with the order Id and delivery date, a thin separator, the insert date, a horizontal list
 * of images and a footer with a detail button and the price. Every value comes from a binding, so
 * one template serves any row whose binding context has these property names. The bold font for
 * all of these is looked up through GetBoldFont.
 */
using BrilaVel.Library;
using WelbeTra.Dto.Seller;
using Newtonsoft.Json;
using Syncfusion.SfImageEditor.XForms;
using Syncfusion.ListView.XForms;
using Syncfusion.ListView.XForms.Control;
using Syncfusion.XForms.BadgeView;
using Syncfusion.XForms.Cards;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.OrdersTracking
{
    public partial class OrdersTrackingPage : ContentPage
    {
        /// <summary>
        /// Looks in the page's own resources first and falls back to application resources. If
        /// neither has "BoldFont", the application indexer throws; a non-string value makes the
        /// cast throw.
        /// </summary>
        private string GetBoldFont()
        {
            // Resources can be null on a page that defines no dictionary, so it is checked before
            // TryGetValue.
            if (Resources != null && Resources.TryGetValue("BoldFont", out var font))
                return (string)font;
            return (string)Application.Current.Resources["BoldFont"];
        }

        /// <summary>
        /// Returns object so it fits the DataTemplate factory signature; each call builds a fresh
        /// cell with its own controls and event subscription.
        /// </summary>
        private object LoadFinalSaleTemplate()
        {
            var cell = new ViewCell();
            var card = new SfCardView
            {
                Margin = new Thickness(0),
                CornerRadius = new Thickness(0)
            };
            var content = new StackLayout { Orientation = StackOrientation.Vertical };

            var header = new StackLayout
            {
                Margin = new Thickness(10, 0),
                Orientation = StackOrientation.Horizontal
            };

            var lblFactor = new Label
            {
                FontFamily = GetBoldFont(),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = Color.Black
            };
            // The format string wraps the bound value, so an Id of 1234 shows as the label prefix
            // followed by 1234.
            lblFactor.SetBinding(Label.TextProperty, new Binding("Id", stringFormat: "فاکتور : {0}"));
            header.Children.Add(lblFactor);

            var lblDeliveryDate = new Label
            {
                FontFamily = GetBoldFont(),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                TextColor = Color.Black
            };
            lblDeliveryDate.SetBinding(Label.TextProperty, new Binding("DeliveryDateStr", stringFormat: " تحویل : {0}"));
            header.Children.Add(lblDeliveryDate);
            content.Children.Add(header);

            var separator = new BoxView
            {
                Margin = new Thickness(10, 0),
                BackgroundColor = Color.LightGray,
                HeightRequest = 1
            };
            content.Children.Add(separator);

            var insertDateLayout = new StackLayout
            {
                Margin = new Thickness(10, 0),
                Orientation = StackOrientation.Horizontal
            };
            // Sets no TextColor, so unlike the header labels it uses the default color.
            var lblInsertDate = new Label
            {
                FontFamily = GetBoldFont(),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.End
            };
            lblInsertDate.SetBinding(Label.TextProperty, new Binding("PersianInsertDateStr", stringFormat: " ثبت : {0}"));
            insertDateLayout.Children.Add(lblInsertDate);
            content.Children.Add(insertDateLayout);

            // Forces left-to-right flow whatever its parent uses, and builds each image with
            // LoadFinalSaleImageTemplate.
            var imagesList = new SfListView
            {
                AutoFitMode = AutoFitMode.DynamicHeight,
                FlowDirection = FlowDirection.LeftToRight,
                IsScrollBarVisible = false,
                Orientation = Syncfusion.ListView.XForms.Orientation.Horizontal,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Multiple,
                ItemTemplate = new DataTemplate(LoadFinalSaleImageTemplate)
            };
            // Bound relative to the row's binding context, so each card lists only its own order's
            // images.
            imagesList.SetBinding(SfListView.ItemsSourceProperty, new Binding("ImagesList"));
            content.Children.Add(imagesList);

            var footer = new StackLayout
            {
                Margin = new Thickness(10),
                Orientation = StackOrientation.Horizontal
            };

            // The fixed height of 25 keeps the button's row short regardless of font size.
            var buttonLayout = new StackLayout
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
                FontFamily = GetBoldFont(),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "جزئیات",
                TextColor = Color.Black
            };
            // Binds the order Id into AutomationId, so the button that raises the click carries
            // the Id of its own row.
            btnDetail.SetBinding(Element.AutomationIdProperty, new Binding("Id"));
            btnDetail.Clicked += BtnFinalSaleDetail_OnClicked;
            buttonLayout.Children.Add(btnDetail);
            footer.Children.Add(buttonLayout);

            var lblPrice = new Label
            {
                FontFamily = GetBoldFont(),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                TextColor = Color.Red
            };
            // N0 adds group separators and no decimals: 1500000 becomes 1,500,000 followed by the
            // currency word, with separators taken from the current culture.
            lblPrice.SetBinding(Label.TextProperty, new Binding("Price", stringFormat: "{0:N0} تومان"));
            footer.Children.Add(lblPrice);
            content.Children.Add(footer);

            card.Content = content;
            cell.View = card;
            return cell;
        }
    }
}
