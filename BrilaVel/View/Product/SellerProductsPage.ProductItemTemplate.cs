/*
 * Builds, in code, the visual cell for one row of the seller's product list. Every shown value
 * comes from bindings against the cell's BindingContext, so the controls stay empty until a
 * product item is assigned. FindFontResource resolves font family names, and CreateProductItemCell
 * uses them while it assembles a vertical root. That root holds a horizontal row, with the image
 * grid first and the details column after it, followed by a separator line. The image tap and the
 * status button are wired to the page's TapGestureRecognizer_OnTapped and
 * BtnChangeProductStatus_OnClicked handlers. Both of those elements carry the item's Id in
 * AutomationId.
 */
using BrilaVel.ViewModel.Product;
using FFImageLoading.Forms;
using Syncfusion.XForms.BadgeView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.Product
{
    public partial class SellerProductsPage : ContentPage
    {
        /// <summary>
        /// Resolves a resource value as a string, preferring the page's own dictionary and falling
        /// back to the application-wide one. A value that is not a string makes the cast throw
        /// InvalidCastException. If Application.Current is null, the fallback throws as well.
        /// </summary>
        private string FindFontResource(string key)
        {
            // Resources may be null when the page defines no local dictionary, so it is checked
            // before TryGetValue is used.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (string)value;
            // Reached only when the page has no matching entry. The indexer, unlike TryGetValue,
            // throws when the key is also missing from the application resources.
            return (string)Application.Current.Resources[key];
        }

        private ViewCell CreateProductItemCell()
        {
            // Both font names are looked up once per cell and reused by every label below, rather
            // than being resolved per control.
            var boldFont = FindFontResource("BoldFont");
            var normalFont = FindFontResource("NormalFont");
            // Platform-dependent size for a small Label, shared by most text in the row so that it
            // scales consistently.
            var smallSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));

            var rootLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0
            };
            // The whole row, separator included, takes its background from the item's
            // CriticalColor, so individual products can be tinted.
            rootLayout.SetBinding(VisualElement.BackgroundColorProperty, "CriticalColor");

            var rowLayout = new StackLayout
            {
                Margin = new Thickness(10, 0),
                Orientation = StackOrientation.Horizontal,
                Spacing = 0
            };

            var imageGrid = new Grid
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent
            };

            var productImage = new CachedImage
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 90,
                WidthRequest = 90
            };
            // The image and the date label are both placed in row 0 with no column set, so they
            // occupy the same grid cell and overlap.
            Grid.SetRow(productImage, 0);
            // Exposes the item's Id on the tapped element, where the tap handler can read it
            // through the sender.
            productImage.SetBinding(Element.AutomationIdProperty, "Id");
            productImage.SetBinding(CachedImage.SourceProperty, "Image");
            // A single-tap recognizer attached to the image only. Taps elsewhere in the row do not
            // reach TapGestureRecognizer_OnTapped.
            var imageTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            imageTap.Tapped += TapGestureRecognizer_OnTapped;
            productImage.GestureRecognizers.Add(imageTap);
            imageGrid.Children.Add(productImage);

            // Added after the image into the same cell, so this label is drawn on top of the
            // picture rather than beside it.
            var lastModifyLabel = new Label();
            Grid.SetRow(lastModifyLabel, 0);
            lastModifyLabel.SetBinding(Label.TextProperty, "PersianLastModify");
            imageGrid.Children.Add(lastModifyLabel);

            rowLayout.Children.Add(imageGrid);

            // FillAndExpand lets the details column take all horizontal space left after the
            // fixed-size image.
            var detailsLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            // HeightRequest 50 with MaxLines 1 keeps the title on a single line and gives every
            // row the same title height, whatever the text length.
            var titleLabel = new Label
            {
                Padding = new Thickness(2),
                FontFamily = boldFont,
                FontSize = smallSize,
                HeightRequest = 50,
                HorizontalTextAlignment = TextAlignment.Start,
                MaxLines = 1,
                TextColor = Color.Black,
                VerticalTextAlignment = TextAlignment.Center
            };
            titleLabel.SetBinding(Label.TextProperty, "Title");
            detailsLayout.Children.Add(titleLabel);

            var itemsLabel = new Label
            {
                Padding = new Thickness(2),
                FontFamily = boldFont,
                FontSize = smallSize,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = Color.Black
            };
            // The items line is hidden entirely when HasItem is false, so the rows below it move
            // up instead of leaving a blank gap.
            itemsLabel.SetBinding(VisualElement.IsVisibleProperty, "HasItem");
            itemsLabel.SetBinding(Label.TextProperty, "ItemListStr");
            detailsLayout.Children.Add(itemsLabel);

            var barcodeLabel = new Label
            {
                Padding = new Thickness(2),
                FontFamily = boldFont,
                FontSize = smallSize,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = Color.Black
            };
            // The binding's stringFormat prefixes BarcodeListStr with a fixed Persian caption. The
            // prefix is shown even when the list string is empty.
            barcodeLabel.SetBinding(Label.TextProperty, new Binding("BarcodeListStr", stringFormat: "بارکد : {0}"));
            detailsLayout.Children.Add(barcodeLabel);

            var priceLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 8
            };

            var priceLabel = new Label
            {
                Padding = new Thickness(2),
                FontFamily = boldFont,
                FontSize = smallSize,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = Color.Black
            };
            // N0 formats the price with group separators and no decimals under the current
            // culture. For example, 1250000 becomes "1,250,000" where the culture uses commas.
            priceLabel.SetBinding(Label.TextProperty, new Binding("Price", stringFormat: "مبلغ کل : {0:N0} تومان"));
            priceLayout.Children.Add(priceLabel);

            var discountLabel = new Label
            {
                Padding = new Thickness(2),
                FontFamily = boldFont,
                FontSize = smallSize,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = Color.Black
            };
            // The discount label sits beside the price in the same horizontal layout and
            // disappears when HasDiscount is false.
            discountLabel.SetBinding(VisualElement.IsVisibleProperty, "HasDiscount");
            discountLabel.SetBinding(Label.TextProperty, new Binding("Discount", stringFormat: "تخفیف : {0 :N0} تومان"));
            priceLayout.Children.Add(discountLabel);

            detailsLayout.Children.Add(priceLayout);

            var finalPriceLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 0
            };

            // Static caption with no binding. Only the amount next to it changes per item, and it
            // uses the normal font so the bold red value stands out.
            var finalPriceCaption = new Label
            {
                Padding = new Thickness(2),
                FontFamily = normalFont,
                FontSize = smallSize,
                HorizontalTextAlignment = TextAlignment.Start,
                Text = "مبلغ نهایی : ",
                TextColor = Color.Black
            };
            finalPriceLayout.Children.Add(finalPriceCaption);

            var finalPriceLabel = new Label
            {
                Padding = new Thickness(2),
                FontFamily = boldFont,
                FontSize = smallSize,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = Color.Red
            };
            // FinalPrice is shown in red and with the same N0 grouping as the total price.
            finalPriceLabel.SetBinding(Label.TextProperty, new Binding("FinalPrice", stringFormat: "{0:N0} تومان"));
            finalPriceLayout.Children.Add(finalPriceLabel);

            // Fixed 30-unit width keeps the discount badge from pushing the final price line
            // wider. CornerRadius 90 rounds it fully at this size.
            var discountBadge = new SfBadgeView
            {
                WidthRequest = 30,
                BadgeSettings = new BadgeSetting
                {
                    BadgeType = BadgeType.Light,
                    CornerRadius = new Thickness(90),
                    FontAttributes = FontAttributes.Bold,
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                    TextPadding = new Thickness(2, 5)
                }
            };
            // The badge text comes from DiscountPresentStr. Its visibility is not bound, so the
            // badge is shown for every item.
            discountBadge.SetBinding(SfBadgeView.BadgeTextProperty, "DiscountPresentStr");
            finalPriceLayout.Children.Add(discountBadge);

            detailsLayout.Children.Add(finalPriceLayout);

            var statusLayout = new StackLayout
            {
                Padding = new Thickness(0),
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 10,
                VerticalOptions = LayoutOptions.Center
            };

            // A transparent, shadowless, zero-radius frame that only wraps the coin and score pair
            // as one child of the status row.
            var scoreFrame = new Frame
            {
                Padding = new Thickness(0, 0),
                BackgroundColor = Color.Transparent,
                CornerRadius = 0,
                HasShadow = false
            };

            var scoreLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var coinImage = new CachedImage
            {
                Margin = new Thickness(3),
                Aspect = Aspect.AspectFit,
                Source = "img_coin"
            };
            coinImage.GestureRecognizers.Add(new TapGestureRecognizer { NumberOfTapsRequired = 1 });
            scoreLayout.Children.Add(coinImage);

            var scoreLabel = new Label
            {
                Padding = new Thickness(0),
                FontFamily = boldFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.FillAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            // The score is inserted as-is, with no numeric format, before a fixed suffix.
            scoreLabel.SetBinding(Label.TextProperty, new Binding("Score", stringFormat: "{0} امتیاز"));
            scoreLayout.Children.Add(scoreLabel);

            scoreFrame.Content = scoreLayout;
            statusLayout.Children.Add(scoreFrame);

            var statusLabel = new Label
            {
                Padding = new Thickness(0),
                FontFamily = boldFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.FillAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            // The read-only status label and the status button bind to two separate item
            // properties. Which one shows, or whether both do, depends entirely on IsNotEditable
            // and IsEditable.
            statusLabel.SetBinding(VisualElement.IsVisibleProperty, "IsNotEditable");
            statusLabel.SetBinding(Label.TextProperty, "StatusName");
            statusLabel.SetBinding(Label.TextColorProperty, "StatusColor");
            statusLayout.Children.Add(statusLabel);

            var changeStatusButton = new Button
            {
                Padding = new Thickness(0),
                BackgroundColor = Color.Black,
                FontFamily = boldFont,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)),
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                TextColor = Color.White,
                WidthRequest = 130
            };
            // As with the image, the Id travels on the button's AutomationId, so
            // BtnChangeProductStatus_OnClicked can tell which product's button was pressed.
            changeStatusButton.SetBinding(Element.AutomationIdProperty, "Id");
            changeStatusButton.Clicked += BtnChangeProductStatus_OnClicked;
            changeStatusButton.SetBinding(VisualElement.IsVisibleProperty, "IsEditable");
            // The button caption is the current StatusName followed by a fixed suffix, so it shows
            // the present state rather than the target state.
            changeStatusButton.SetBinding(Button.TextProperty, new Binding("StatusName", stringFormat: "{0} است"));
            statusLayout.Children.Add(changeStatusButton);

            detailsLayout.Children.Add(statusLayout);
            rowLayout.Children.Add(detailsLayout);
            rootLayout.Children.Add(rowLayout);

            // The separator is added to the root after the row, so it spans below the whole row
            // and inherits the CriticalColor background.
            var separator = new BoxView
            {
                Margin = new Thickness(10),
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Color = Color.LightGray
            };
            rootLayout.Children.Add(separator);

            // Every call builds a new, independent element tree and attaches new handler
            // subscriptions, so no controls are shared between rows.
            return new ViewCell { View = rootLayout };
        }
    }
}
