/*
 * Builds, in code, the row template for a list of order products. Each row shows a product image,
 * name, item summary, availability switch, price with count, score, and up to three description
 * panels, all bound by property name to the row's data item. CreateOrderItemCell assembles the
 * nested layouts and wires the image tap and the edit button click to the page's handlers.
 * CreateDescriptionGrid produces the separator-plus-label panels used for the customer and support
 * descriptions. Fonts come through FindStaticResource, which checks page resources before
 * application ones.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using BrilaVel.Model;
using FFImageLoading.Forms;
using Xamarin.Essentials;

namespace BrilaVel.View.OrdersTracking.Queue
{
    public partial class FactorOrderQueueDetailPage : ContentPage
    {
        /// <summary>
        /// Looks the key up in the page's own dictionary first, then in the application dictionary.
        /// If the key is in neither, the application indexer throws instead of returning null.
        /// Callers cast the result to string, so a font key that holds a non-string value fails at
        /// the cast.
        /// </summary>
        private object FindStaticResource(string key)
        {
            // The null check lets a page without its own dictionary fall straight through to the
            // application resources.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Each call creates a fresh set of controls and bindings, so no control is shared between
        /// rows. Every value comes from the cell's BindingContext at display time, not from
        /// anything captured here.
        /// </summary>
        private ViewCell CreateOrderItemCell()
        {
            var productImage = new CachedImage
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 100,
                WidthRequest = 100,
                LoadingPlaceholder = "noImage.png"
            };
            // Binding AutomationId to Id puts the item's Id on the image itself, so the tapped
            // sender carries it into the tap handler.
            productImage.SetBinding(Element.AutomationIdProperty, "Id");
            productImage.SetBinding(CachedImage.SourceProperty, "Image");
            var imageTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            imageTap.Tapped += OpenEditOrderProductPage_OnTapped;
            productImage.GestureRecognizers.Add(imageTap);

            var lblName = new Label
            {
                FontFamily = (string)FindStaticResource("NormalFont"),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            lblName.SetBinding(Label.TextProperty, "Name");

            var lblItems = new Label
            {
                FontFamily = (string)FindStaticResource("NormalFont"),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            lblItems.SetBinding(Label.TextProperty, "ItemsStr");

            var switchAvailable = new Switch
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                OnColor = Color.LimeGreen,
                ThumbColor = Color.Green
            };
            // The switch is enabled only while IsEditable is true. IsToggled on a Switch binds
            // two-way by default, so the user's toggle is written back to IsAvailable.
            switchAvailable.SetBinding(VisualElement.IsEnabledProperty, "IsEditable");
            switchAvailable.SetBinding(Switch.IsToggledProperty, "IsAvailable");

            var lblAvailable = new Label
            {
                FontFamily = (string)FindStaticResource("NormalFont"),
                Text = "موجود",
                TextColor = Color.Green
            };
            // The trigger watches the switch's own IsToggled rather than the data item, so the
            // label follows the user's toggle directly. With the switch off, it applies the bold
            // font, the unavailable text and dark gray. When the condition ends, the label returns
            // to the green "available" text set above.
            var unavailableTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("IsToggled", source: switchAvailable),
                Value = "false"
            };
            unavailableTrigger.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = FindStaticResource("BoldFont") });
            unavailableTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "ناموجود" });
            unavailableTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.DarkGray });
            lblAvailable.Triggers.Add(unavailableTrigger);

            var availabilityLayout = new StackLayout
            {
                Margin = new Thickness(0, 5, 0, 0),
                Orientation = StackOrientation.Horizontal,
                Children = { switchAvailable, lblAvailable }
            };

            var itemsLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Children = { lblItems, availabilityLayout }
            };

            var lblPrice = new Label
            {
                FontFamily = (string)FindStaticResource("BoldFont"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = Color.Red
            };
            // N0 adds group separators and drops decimals, with separators depending on the
            // current culture. For example, a Fie of 1250000 shows as "1,250,000" followed by the
            // currency word.
            lblPrice.SetBinding(Label.TextProperty, new Binding("Fie", stringFormat: "{0:N0} تومان"));

            var lblCount = new Label
            {
                FontFamily = (string)FindStaticResource("BoldFont"),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = Color.Black
            };
            // A Count of 3 shows as "x 3", placed to the right of the price by EndAndExpand.
            lblCount.SetBinding(Label.TextProperty, new Binding("Count", stringFormat: "x {0}"));

            var priceLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Children = { lblPrice, lblCount }
            };

            var coinImage = new CachedImage
            {
                Source = "img_coin",
                WidthRequest = 30
            };

            var lblScore = new Label
            {
                FontFamily = (string)FindStaticResource("BoldFont"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.Black
            };
            // Score uses the same N0 format as the price, followed by the score word.
            lblScore.SetBinding(Label.TextProperty, new Binding("Score", stringFormat: "{0:N0} امتیاز"));

            var btnOrderDesc = new ImageButton
            {
                Margin = new Thickness(0),
                Padding = new Thickness(6),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Start,
                Source = new FontImageSource
                {
                    FontFamily = (string)FindStaticResource("AwesomeRegular"),
                    Glyph = "\uF304",
                    Color = Color.Black,
                    Size = 20
                }
            };
            btnOrderDesc.SetBinding(Element.AutomationIdProperty, "Id");
            // The edit button is shown only for editable items, matching the switch's enabled
            // state. Its AutomationId carries the item Id, as on the image.
            btnOrderDesc.SetBinding(VisualElement.IsVisibleProperty, "IsEditable");
            btnOrderDesc.Clicked += BtnOrderDesc_OnClicked;

            var scoreLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Children = { coinImage, lblScore, btnOrderDesc }
            };

            var detailsLayout = new StackLayout
            {
                Margin = new Thickness(20, 0, 0, 5),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Children = { lblName, itemsLayout, priceLayout, scoreLayout }
            };

            var productLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { productImage, detailsLayout }
            };

            var lblFactorDesc = new Label
            {
                Margin = new Thickness(20, 0),
                FontFamily = (string)FindStaticResource("BoldFont"),
                MinimumHeightRequest = 100,
                TextColor = Color.Black
            };
            // The label goes in row 1, and row 0 of this grid stays empty. Because row 0 is
            // Auto-sized, it collapses to zero height, so unlike the other description panels this
            // one has no separator line.
            Grid.SetRow(lblFactorDesc, 1);
            lblFactorDesc.SetBinding(Label.TextProperty, "Description");

            var factorDescGrid = new Grid
            {
                Margin = new Thickness(0, 0, 0, 10),
                BackgroundColor = Color.White,
                ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Star } },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            // When HasDescription is false the grid is hidden, and a hidden child takes no space
            // in the parent StackLayout.
            factorDescGrid.SetBinding(VisualElement.IsVisibleProperty, "HasDescription");
            factorDescGrid.Children.Add(lblFactorDesc);

            var customerDescGrid = CreateDescriptionGrid("HasCustomerDescription", "CustomerDescription");
            var supportDescGrid = CreateDescriptionGrid("HasSupportDescription", "SupportDescription");

            var bottomLine = new BoxView
            {
                BackgroundColor = Color.LightGray,
                HeightRequest = 1
            };

            // Spacing 0 stacks the panels with no gaps; separation comes only from each panel's
            // bottom margin of 10 and the final 1-unit line.
            var cellLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
                Children = { productLayout, factorDescGrid, customerDescGrid, supportDescGrid, bottomLine }
            };

            return new ViewCell { View = cellLayout };
        }

        /// <summary>
        /// Returns a panel whose visibility and text are bound to the two given property paths on
        /// the row's data item. Row 0 is fixed at one unit and holds the gray separator, while row
        /// 1 sizes to the label. This is how each of the two panels gets its own line above the
        /// text.
        /// </summary>
        private Grid CreateDescriptionGrid(string visibilityPath, string textPath)
        {
            var separator = new BoxView
            {
                BackgroundColor = Color.LightGray,
                HeightRequest = 1
            };
            // Grid.SetRow sets an attached property on the child, so it must be set before the
            // grid lays the child out; a child left unset lands in row 0.
            Grid.SetRow(separator, 0);

            var lblDescription = new Label
            {
                Margin = new Thickness(20, 0),
                FontFamily = (string)FindStaticResource("BoldFont"),
                MinimumHeightRequest = 100,
                TextColor = Color.Black
            };
            // Placing the label in row 1 keeps it below the separator. Its MinimumHeightRequest of
            // 100 reserves space even when the bound text is short.
            Grid.SetRow(lblDescription, 1);
            lblDescription.SetBinding(Label.TextProperty, textPath);

            var grid = new Grid
            {
                Margin = new Thickness(0, 0, 0, 10),
                BackgroundColor = Color.White,
                ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Star } },
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(1) },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            // The visibility path is bound on the grid rather than the label, so the separator and
            // the text hide together.
            grid.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
            grid.Children.Add(separator);
            grid.Children.Add(lblDescription);
            return grid;
        }
    }
}
