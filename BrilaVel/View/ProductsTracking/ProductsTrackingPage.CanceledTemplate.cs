 /*
  * Builds, in code instead of XAML, the cell for one canceled factor product: a card whose labels,
  * image strip and detail button bind by property name to FactorProductCanceledDto members, so one
  * template serves every row once the cell gets its BindingContext. Each call to
  * LoadCanceledProductTemplate creates fresh controls and returns them in a ViewCell; the image
  * strip uses its own nested template, and the detail button sends clicks to a page-level handler.
  */
 using System;
using Syncfusion.SfImageEditor.XForms;
using ZXing;
using WelbeTra.Dto;
using WelbeTra.Dto.Seller;
using Syncfusion.ListView.XForms;
using Syncfusion.ListView.XForms.Control;
using Syncfusion.XForms.BadgeView;
using Syncfusion.XForms.Cards;
using Syncfusion.XForms.PopupLayout;
using Syncfusion.SfRotator.XForms;
using BrilaVel.Library;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.ProductsTracking
{
    public partial class ProductsTrackingPage : ContentPage
    {
        /// <summary>
        /// Returns object so it fits the Func&lt;object&gt; shape that DataTemplate takes, as
        /// LoadCanceledImageTemplate is passed below; every call must build new controls because
        /// one control instance cannot sit in two cells.
        /// </summary>
        private object LoadCanceledProductTemplate()
        {
            // Fetched once and reused for every label and the button in this cell.
            var boldFont = GetBoldFont();

            var lblFactor = new Label
            {
                FontFamily = boldFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = Color.Black
            };
            // Paths use nameof, so renaming a DTO property keeps the binding in step; stringFormat
            // puts fixed text before the value, e.g. Id 42 shows as that text followed by 42.
            lblFactor.SetBinding(Label.TextProperty, nameof(FactorProductCanceledDto.Id), stringFormat: "فاکتور : {0}");

            var lblDelivery = new Label
            {
                FontFamily = boldFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                TextColor = Color.Black
            };
            lblDelivery.SetBinding(Label.TextProperty, nameof(FactorProductCanceledDto.DeliveryDateStr), stringFormat: " تحویل : {0}");

            var headerLayout = new StackLayout
            {
                Margin = new Thickness(10, 0),
                Orientation = StackOrientation.Horizontal
            };
            // Both labels are FillAndExpand in a horizontal stack, so they split the row width,
            // and Start versus End alignment pushes the factor id and the delivery date to
            // opposite edges.
            headerLayout.Children.Add(lblFactor);
            headerLayout.Children.Add(lblDelivery);

            // A gray BoxView one unit high acts as a horizontal rule, inset by the same margin as
            // the header.
            var separator = new BoxView
            {
                Margin = new Thickness(10, 0),
                BackgroundColor = Color.LightGray,
                HeightRequest = 1
            };

            var lblInsertDate = new Label
            {
                FontFamily = boldFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.End
            };
            lblInsertDate.SetBinding(Label.TextProperty, nameof(FactorProductCanceledDto.PersianInsertDateStr), stringFormat: " ثبت : {0}");

            var insertDateLayout = new StackLayout
            {
                Margin = new Thickness(10, 0),
                Orientation = StackOrientation.Horizontal
            };
            insertDateLayout.Children.Add(lblInsertDate);

            // DynamicHeight lets the strip's height follow its items; FlowDirection is fixed to
            // LeftToRight so image order does not flip under an inherited RightToLeft direction.
            var imagesList = new SfListView
            {
                AutoFitMode = AutoFitMode.DynamicHeight,
                FlowDirection = FlowDirection.LeftToRight,
                IsScrollBarVisible = false,
                Orientation = Orientation.Horizontal,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Multiple,
                ItemTemplate = new DataTemplate(LoadCanceledImageTemplate)
            };
            // Each entry of the row's ImagesList is drawn by LoadCanceledImageTemplate.
            imagesList.SetBinding(SfListView.ItemsSourceProperty, nameof(FactorProductCanceledDto.ImagesList));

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
            // The button has no Command; putting the row Id in AutomationId lets the shared
            // Clicked handler, which gets the button as sender, tell which row was tapped.
            btnDetail.SetBinding(Element.AutomationIdProperty, nameof(FactorProductCanceledDto.Id));
            btnDetail.Clicked += BtnCanceledDetail_OnClicked;

            var buttonLayout = new StackLayout
            {
                HeightRequest = 25,
                Orientation = StackOrientation.Horizontal
            };
            buttonLayout.Children.Add(btnDetail);

            var lblPrice = new Label
            {
                FontFamily = boldFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                TextColor = Color.Red
            };
            // N0 adds group separators with no decimals in the current culture, e.g. 1250000 shows
            // as 1,250,000 followed by the currency word.
            lblPrice.SetBinding(Label.TextProperty, nameof(FactorProductCanceledDto.Price), stringFormat: "{0:N0} تومان");

            var footerLayout = new StackLayout
            {
                Margin = new Thickness(10),
                Orientation = StackOrientation.Horizontal
            };
            // The price label is FillAndExpand, so it takes the width left after the button and
            // sits at the End edge.
            footerLayout.Children.Add(buttonLayout);
            footerLayout.Children.Add(lblPrice);

            var contentLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical
            };
            // The order of these Add calls sets the top-to-bottom order inside the card.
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

            // All bindings above resolve against whatever BindingContext the list gives this
            // ViewCell.
            return new ViewCell { View = card };
        }
    }
}
