/*
 * Builds the row template for the product-variety list on the seller product creation page. Each
 * row is a light-gray card that shows a property's title and its chosen item title, and a single
 * tap on the row goes to the page's TapGestureRecognizer_OnTapped handler. The template reads its
 * bold font from resources on each call, looking at the page first and then at the application.
 */
using BrilaVel.Model;
using WelbeTra.Dto.Seller;
using Rg.Plugins.Popup.Services;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Cards;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.Product
{
    public partial class CreateSellerProductPage : ContentPage
    {

        private const string Swipping = "Swipping";
        private const string Swipped = "Swiped";
        private const string DraggingText = "Dragging";
        private const string Dragged = "Dragged";
        private const string DraggingCenter = "DraggingCenter";

        public object item { get; set; } = 0;

        /// <summary>
        /// قالب نمایش تنوع محصول
        /// </summary>
        private DataTemplate CreateVarietyItemTemplate()
        {
            // The factory runs once for each cell the list creates, so every row gets its own
            // labels, gesture and layout instead of sharing views.
            return new DataTemplate(() =>
            {
                var boldFont = GetBoldFont();

                var titleLabel = new Label
                {
                    Padding = new Thickness(2),
                    FontFamily = boldFont,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    HorizontalOptions = LayoutOptions.Start,
                    TextColor = Color.Black,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                // Binding paths are resolved against each row's item, so the item type must expose
                // PropertyTitle, PropertyItemTitle and PropertyId under exactly these names.
                titleLabel.SetBinding(Label.TextProperty, "PropertyTitle");

                var itemTitleLabel = new Label
                {
                    Padding = new Thickness(2),
                    AutomationId = "LblItemTitleValue",
                    FontFamily = boldFont,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Text = "",
                    TextColor = Color.Black,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                itemTitleLabel.SetBinding(Label.TextProperty, "PropertyItemTitle");

                var tapGesture = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                // Each cell gets its own recognizer, and all of them subscribe the same page-level
                // handler.
                tapGesture.Tapped += TapGestureRecognizer_OnTapped;

                var itemLayout = new StackLayout
                {
                    Padding = new Thickness(5, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal
                };
                // The row's AutomationId comes from the bound item's PropertyId, so each row's
                // layout carries that item's id.
                itemLayout.SetBinding(Element.AutomationIdProperty, "PropertyId");
                itemLayout.GestureRecognizers.Add(tapGesture);
                itemLayout.Children.Add(titleLabel);
                itemLayout.Children.Add(itemTitleLabel);

                var card = new SfCardView
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(2),
                    BackgroundColor = Color.LightGray,
                    HasShadow = true,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Content = itemLayout
                };

                // RightToLeft flows into the card's children, so the title label starts on the
                // right and the EndAndExpand value label is pushed to the left.
                var rootLayout = new StackLayout
                {
                    FlowDirection = FlowDirection.RightToLeft,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0
                };
                rootLayout.Children.Add(card);

                return new ViewCell { View = rootLayout };
            });
        }

        /// <summary>
        /// Page resources take precedence over application resources. Null is returned when neither
        /// has the key or the stored value is not a string, which leaves the labels on the default
        /// font.
        /// </summary>
        private string GetBoldFont()
        {
            if (Resources != null && Resources.TryGetValue("BoldFont", out var font))
            {
                return font as string;
            }

            if (Application.Current != null && Application.Current.Resources.TryGetValue("BoldFont", out font))
            {
                return font as string;
            }

            return null;
        }
    }


}
