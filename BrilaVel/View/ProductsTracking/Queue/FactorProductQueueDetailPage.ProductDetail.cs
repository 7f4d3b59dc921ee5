/*
 * Shows the detail of one queued product: the page takes a FactorProductQueueDetail in its
 * constructor, and on its first appearance Init makes that object the binding context. The rest
 * builds, in code, a list-row template whose controls bind by property path to each row item:
 * image, name, items text, an availability switch with a label that follows it, price, count,
 * score, an edit button and up to three description blocks. CreateDescriptionGrid supplies the
 * customer and support blocks, and FindResource looks up fonts, page first and then application.
 * Taps on the image and clicks on the edit button go to handlers on this partial class.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using BrilaVel.Library;
using BrilaVel.Model;
using BrilaVel.ViewModel;
using FFImageLoading.Forms;
using Rg.Plugins.Popup.Extensions;
using Syncfusion.SfRotator.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.ProductsTracking.Queue
{
    public partial class FactorProductQueueDetailPage : ContentPage
    {
        /// <summary>
        /// Set after the first Init finishes, so later appearances of the page do not reset the
        /// binding context.
        /// </summary>
        private bool IsInitialized;

        public FactorProductQueueDetail ProductDetail { get; set; }

        /// <summary>
        /// The passed object is only stored here; binding waits for OnAppearing, after
        /// InitializeComponent has built the XAML tree.
        /// </summary>
        public FactorProductQueueDetailPage(FactorProductQueueDetail productDetail)
        {
            InitializeComponent();

            ProductDetail = productDetail;
        }

        /// <summary>
        /// OnAppearing runs each time the page becomes visible again, for example after a page
        /// pushed on top of it is popped, and the flag limits Init to the first time. Because this
        /// is async void, an exception from Init is not returned to any caller.
        /// </summary>
        protected override async void OnAppearing()
        {
            if (IsInitialized == false)
            {
                await Init();
                IsInitialized = true;
            }
        }

        public async Task Init()
        {
            // A null detail leaves the binding context unchanged, so bound controls keep their
            // defaults, and the flag is still set afterwards.
            if (ProductDetail != null)
            {
                BindingContext = ProductDetail;
            }
        }

        /// <summary>
        /// Page-level resources win over application ones with the same key. When the page has no
        /// match, the application dictionary's indexer is used directly, which throws for a missing
        /// key rather than returning null. Callers cast the result to string for font families, so
        /// a non-string resource fails at the cast.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Builds one list row in code; every binding path is resolved against the row's own item,
        /// not against ProductDetail. The row is a vertical stack: a header with the image and an
        /// info column, then the Description block, the customer and support blocks, and a one-unit
        /// separator.
        /// </summary>
        private ViewCell LoadProductTemplate()
        {
            var cell = new ViewCell();

            var root = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0
            };

            var header = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };

            // The placeholder file shows while the bound Image source loads; the image area is
            // fixed at 100 by 100 whatever the source size, and AspectFit scales within it without
            // cropping.
            var productImage = new CachedImage
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 100,
                WidthRequest = 100,
                LoadingPlaceholder = ImageSource.FromFile("noImage.png")
            };
            // Binding Id into AutomationId gives each row's image a value tied to its item, which
            // can be read from the sender in the tap handler.
            productImage.SetBinding(Element.AutomationIdProperty, new Binding("Id"));
            productImage.SetBinding(CachedImage.SourceProperty, new Binding("Image"));
            var imageTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            imageTap.Tapped += OnConvertToProductTapped;
            productImage.GestureRecognizers.Add(imageTap);
            header.Children.Add(productImage);

            var info = new StackLayout
            {
                Margin = new Thickness(20, 0, 0, 5),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            var nameLabel = new Label
            {
                FontFamily = (string) FindResource("NormalFont"),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
            info.Children.Add(nameLabel);

            var itemsRow = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal
            };

            var itemsLabel = new Label
            {
                FontFamily = (string) FindResource("NormalFont"),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            itemsLabel.SetBinding(Label.TextProperty, new Binding("ItemsStr"));
            itemsRow.Children.Add(itemsLabel);

            var availableRow = new StackLayout
            {
                Margin = new Thickness(0, 5, 0, 0),
                Orientation = StackOrientation.Horizontal
            };

            // The switch shows IsAvailable and can only be flipped while IsEditable is true.
            var switchAvailable = new Switch
            {
                StyleId = "SwitchAvailable",
                HorizontalOptions = LayoutOptions.EndAndExpand,
                OnColor = Color.LimeGreen,
                ThumbColor = Color.Green
            };
            switchAvailable.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsEditable"));
            switchAvailable.SetBinding(Switch.IsToggledProperty, new Binding("IsAvailable"));
            availableRow.Children.Add(switchAvailable);

            var availableLabel = new Label
            {
                FontFamily = (string) FindResource("NormalFont"),
                Text = "موجود",
                TextColor = Color.Green
            };
            // The trigger watches the switch itself rather than the item, so the label follows the
            // switch's visual state; while IsToggled matches the trigger value, the setters swap
            // in the bold font, the other text and dark gray, and they are undone once it stops
            // matching.
            var unavailableTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("IsToggled", source: switchAvailable),
                Value = "false"
            };
            unavailableTrigger.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = FindResource("BoldFont") });
            unavailableTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "ناموجود" });
            unavailableTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.DarkGray });
            availableLabel.Triggers.Add(unavailableTrigger);
            availableRow.Children.Add(availableLabel);

            // The availability row sits inside the items row, so the items text and the switch
            // share one line.
            itemsRow.Children.Add(availableRow);
            info.Children.Add(itemsRow);

            var priceRow = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal
            };

            var priceLabel = new Label
            {
                FontFamily = (string) FindResource("BoldFont"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = Color.Red
            };
            // N0 groups thousands and drops decimals using the current culture, so a Fie of
            // 1250000 shows as 1,250,000 under an English culture, followed by the currency word.
            priceLabel.SetBinding(Label.TextProperty, new Binding("Fie", stringFormat: "{0:N0} تومان"));
            priceRow.Children.Add(priceLabel);

            var countLabel = new Label
            {
                FontFamily = (string) FindResource("BoldFont"),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = Color.Black
            };
            // A Count of 3 renders as "x 3".
            countLabel.SetBinding(Label.TextProperty, new Binding("Count", stringFormat: "x {0}"));
            priceRow.Children.Add(countLabel);

            info.Children.Add(priceRow);

            var scoreRow = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal
            };

            var coinImage = new CachedImage
            {
                Source = ImageSource.FromFile("img_coin"),
                WidthRequest = 30
            };
            scoreRow.Children.Add(coinImage);

            var scoreLabel = new Label
            {
                FontFamily = (string) FindResource("BoldFont"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.Black
            };
            scoreLabel.SetBinding(Label.TextProperty, new Binding("Score", stringFormat: "{0:N0} امتیاز"));
            scoreRow.Children.Add(scoreLabel);

            // The icon is drawn from the AwesomeRegular font resource, in black at size 20, with
            // the given glyph code point.
            var btnProductDesc = new ImageButton
            {
                Margin = new Thickness(0),
                Padding = new Thickness(6),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Start,
                Source = new FontImageSource
                {
                    FontFamily = (string) FindResource("AwesomeRegular"),
                    Glyph = "\uF304",
                    Color = Color.Black,
                    Size = 20
                }
            };
            // Like the image, the button carries the row's Id, so the click handler can tell which
            // item was chosen.
            btnProductDesc.SetBinding(Element.AutomationIdProperty, new Binding("Id"));
            // The edit button is hidden on lines that are not editable.
            btnProductDesc.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsEditable"));
            btnProductDesc.Clicked += BtnProductDesc_OnClicked;
            scoreRow.Children.Add(btnProductDesc);

            info.Children.Add(scoreRow);
            header.Children.Add(info);
            root.Children.Add(header);

            // Shown only when HasDescription is true. Its first auto row holds nothing, so it
            // takes no height and the label in row 1 sits at the top.
            var factorDescGrid = new Grid
            {
                Margin = new Thickness(0, 0, 0, 10),
                BackgroundColor = Color.White
            };
            factorDescGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasDescription"));
            factorDescGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            factorDescGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            factorDescGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var lblFactorDesc = new Label
            {
                StyleId = "LblFactorDesc",
                Margin = new Thickness(20, 0),
                FontFamily = (string) FindResource("BoldFont"),
                MinimumHeightRequest = 100,
                TextColor = Color.Black
            };
            Grid.SetRow(lblFactorDesc, 1);
            lblFactorDesc.SetBinding(Label.TextProperty, new Binding("Description"));
            factorDescGrid.Children.Add(lblFactorDesc);
            root.Children.Add(factorDescGrid);

            // The two extra blocks share one layout, and each has its own visibility flag and text
            // path.
            root.Children.Add(CreateDescriptionGrid("HasCustomerDescription", "CustomerDescription"));
            root.Children.Add(CreateDescriptionGrid("HasSupportDescription", "SupportDescription"));

            // A one-unit gray line closes each row, separating it from the next.
            var separator = new BoxView
            {
                BackgroundColor = Color.LightGray,
                HeightRequest = 1
            };
            root.Children.Add(separator);

            cell.View = root;
            return cell;
        }

        /// <summary>
        /// Returns a grid that stays hidden unless the bool at visiblePath is true: row 0, fixed at
        /// one unit, holds a gray divider, and row 1 sizes to the label bound to textPath. Both
        /// paths are resolved against whatever binding context the grid inherits, which here is the
        /// row item.
        /// </summary>
        private Grid CreateDescriptionGrid(string visiblePath, string textPath)
        {
            var grid = new Grid
            {
                Margin = new Thickness(0, 0, 0, 10),
                BackgroundColor = Color.White
            };
            grid.SetBinding(VisualElement.IsVisibleProperty, new Binding(visiblePath));
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var line = new BoxView
            {
                BackgroundColor = Color.LightGray,
                HeightRequest = 1
            };
            Grid.SetRow(line, 0);
            grid.Children.Add(line);

            var label = new Label
            {
                Margin = new Thickness(20, 0),
                FontFamily = (string) FindResource("BoldFont"),
                MinimumHeightRequest = 100,
                TextColor = Color.Black
            };
            Grid.SetRow(label, 1);
            label.SetBinding(Label.TextProperty, new Binding(textPath));
            grid.Children.Add(label);

            return grid;
        }
    }
}
