/*
 * Builds the seller order products page in code: a fixed header row with icon buttons, a title and
 * a switch, then a horizontal strip of groups above a vertical, incrementally loaded list of order
 * products. BuildLayout creates every control, wires its events and keeps the switch and both
 * lists in fields. The group strip gets its own view model, whose LoadDataCompleted event is
 * hooked before it becomes the strip's binding context. The product list resolves its bindings
 * against the context it inherits from the page, and item views come from three small loader
 * classes that call back into the page.
 */
using BrilaVel.Library;
using BrilaVel.ViewModel.Order;
using Acr.UserDialogs;
using BrilaVel.Model;
using BrilaVel.Model.Orders;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.Order
{
    public partial class SellerOrderProductsPage : ContentPage
    {
        /// <summary>
        /// These are fields rather than locals so that other members of the partial class can read
        /// the switch state and drive the two lists after BuildLayout has run. They stay null until
        /// it is called.
        /// </summary>
        private Switch SwhShopState;
        private SfListView LvSellerOrderProductCat;
        private SfListView LvSellerOrderProduct;

        /// <summary>
        /// This must run before the page is shown, because it replaces Content with a new grid.
        /// Calling it twice builds and wires a second, independent set of controls.
        /// </summary>
        private void BuildLayout()
        {
            // The header row built below carries its own back button, so the platform navigation
            // bar is hidden to avoid showing two bars.
            NavigationPage.SetHasNavigationBar(this, false);

            // The indexer throws if either key is missing from the application resources, and the
            // cast fails if the value is not a string.
            var awesomeRegular = (string)Application.Current.Resources["AwesomeRegular"];
            var boldFont = (string)Application.Current.Resources["BoldFont"];

            var grid = new Grid { RowSpacing = 0 };
            // Row 0 is fixed at 50 units for the header. Row 1 has the default star height and
            // takes all remaining space.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
            grid.RowDefinitions.Add(new RowDefinition());

            // In this horizontal stack, Start-aligned buttons pack to the left, the
            // CenterAndExpand title takes the free space, and the End-aligned switch and back
            // button sit at the right.
            var header = new StackLayout
            {
                Padding = new Thickness(10, 0),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var btnCreateNew = new ImageButton
            {
                Margin = new Thickness(0),
                Padding = new Thickness(6),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Start,
                Source = new FontImageSource
                {
                    FontFamily = awesomeRegular,
                    Glyph = "\uF067",
                    Color = Color.Black,
                    Size = 20
                }
            };
            btnCreateNew.Clicked += BtnCreateNew_OnClicked;
            header.Children.Add(btnCreateNew);

            // The filter button starts disabled. An ImageButton does not raise Clicked while
            // IsEnabled is false, so its handler cannot run until something turns the button on.
            var btnFilter = new ImageButton
            {
                Margin = new Thickness(0),
                Padding = new Thickness(6),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Start,
                IsEnabled = false,
                Source = new FontImageSource
                {
                    FontFamily = awesomeRegular,
                    Glyph = "\uF0B0",
                    Color = Color.White,
                    Size = 20
                }
            };
            btnFilter.Clicked += BtnFilter_OnClicked;
            header.Children.Add(btnFilter);

            header.Children.Add(new Label
            {
                FontFamily = boldFont,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = "سفارشات",
                TextColor = Color.Black,
                VerticalTextAlignment = TextAlignment.Center
            });

            // The switch starts toggled on. No Toggled handler is attached here, so its value
            // matters only where the field is read.
            SwhShopState = new Switch
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.End,
                IsToggled = true
            };
            header.Children.Add(SwhShopState);

            var btnPageBack = new ImageButton
            {
                Padding = new Thickness(6),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.End,
                Source = new FontImageSource
                {
                    FontFamily = awesomeRegular,
                    Glyph = "\uF00D",
                    Color = Color.Black,
                    Size = 20
                }
            };
            btnPageBack.Clicked += BtnPageBack_OnClicked;
            header.Children.Add(btnPageBack);

            // No row is set on the header, so it lands in row 0, the 50-unit row.
            grid.Children.Add(header);

            var content = new StackLayout();
            Grid.SetRow(content, 1);

            content.Children.Add(new BoxView
            {
                BackgroundColor = Color.LightGray,
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            });

            // This is a single-row horizontal strip 35 units high. Single selection means choosing
            // a group replaces the previous choice, which the SelectedItemTemplate renders
            // differently from the other groups.
            LvSellerOrderProductCat = new SfListView
            {
                AutoFitMode = AutoFitMode.DynamicHeight,
                FlowDirection = FlowDirection.LeftToRight,
                HeightRequest = 35,
                ItemSpacing = new Thickness(5),
                Orientation = Orientation.Horizontal,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Single
            };
            // The path resolves against the strip's own binding context, which is assigned further
            // down. Until then the binding has no source and the strip stays empty.
            LvSellerOrderProductCat.SetBinding(SfListView.ItemsSourceProperty, "SellerOrderProductCatDtoCollection");
            LvSellerOrderProductCat.SelectionChanged += LvSellerOrderProductCat_OnSelectionChanged;

            var catItemTemplateLoader = new CatItemTemplate { root = this };
            var catItemTemplate = new DataTemplate(catItemTemplateLoader.LoadDataTemplate);
            // parentValues is filled only after the DataTemplate exists, because the array
            // includes that template itself, along with the list, its ancestor layouts and the
            // page.
            catItemTemplateLoader.parentValues = new object[] { catItemTemplate, LvSellerOrderProductCat, content, grid, this };
            LvSellerOrderProductCat.ItemTemplate = catItemTemplate;

            var selectedCatItemTemplateLoader = new SelectedCatItemTemplate { root = this };
            var selectedCatItemTemplate = new DataTemplate(selectedCatItemTemplateLoader.LoadDataTemplate);
            selectedCatItemTemplateLoader.parentValues = new object[] { selectedCatItemTemplate, LvSellerOrderProductCat, content, grid, this };
            LvSellerOrderProductCat.SelectedItemTemplate = selectedCatItemTemplate;

            // The strip gets a dedicated view model. Its handler is attached before the view model
            // is bound, so the handler is already in place for any load the view model finishes.
            var sellerOrderProductCatsViewModel = new SellerOrderProductCatsViewModel();
            sellerOrderProductCatsViewModel.LoadDataCompleted += SellerOrderProductCatsViewModel_OnLoadDataCompleted;
            LvSellerOrderProductCat.BindingContext = sellerOrderProductCatsViewModel;
            content.Children.Add(LvSellerOrderProductCat);

            content.Children.Add(new BoxView
            {
                BackgroundColor = Color.LightGray,
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            });

            var scrollView = new ScrollView { Orientation = ScrollOrientation.Vertical };

            // No binding context is set on this list, so its bindings use the one it inherits
            // through content and grid from the page.
            LvSellerOrderProduct = new SfListView
            {
                AutoFitMode = AutoFitMode.DynamicHeight,
                IsScrollingEnabled = true,
                ItemSpacing = new Thickness(5),
                LoadMoreOption = LoadMoreOption.AutoOnScroll,
                Orientation = Orientation.Vertical,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Multiple
            };
            LvSellerOrderProduct.SetBinding(SfListView.IsBusyProperty, "IsBusy");
            LvSellerOrderProduct.ItemTapped += LvSellerOrderProduct_OnItemTapped;
            LvSellerOrderProduct.SetBinding(SfListView.ItemsSourceProperty, "SellerOrderProductCollection");
            // With AutoOnScroll, the list runs this command when it is scrolled to its end. The
            // parameter binding below has no path, so the command parameter is the list view
            // itself.
            LvSellerOrderProduct.SetBinding(SfListView.LoadMoreCommandProperty, "LoadMoreItemsCommand");
            LvSellerOrderProduct.SetBinding(SfListView.LoadMoreCommandParameterProperty, new Binding { Source = LvSellerOrderProduct });

            var productItemTemplateLoader = new ProductItemTemplate { root = this };
            var productItemTemplate = new DataTemplate(productItemTemplateLoader.LoadDataTemplate);
            productItemTemplateLoader.parentValues = new object[] { productItemTemplate, LvSellerOrderProduct, scrollView, content, grid, this };
            LvSellerOrderProduct.ItemTemplate = productItemTemplate;

            scrollView.Content = LvSellerOrderProduct;
            content.Children.Add(scrollView);

            grid.Children.Add(content);

            Content = grid;
        }

        /// <summary>
        /// Template loaders of the lists above: the group card, the selected group card and the
        /// order product row.
        /// </summary>
        private sealed class CatItemTemplate
        {
            internal SellerOrderProductsPage root;
            internal object[] parentValues;

            /// <summary>
            /// This is called each time the list creates an item view. It builds a fresh light card
            /// DataTemplate from the page and returns that template's content.
            /// </summary>
            internal object LoadDataTemplate() => root.CreateLightCardTemplate().CreateContent();
        }

        private sealed class SelectedCatItemTemplate
        {
            internal SellerOrderProductsPage root;
            internal object[] parentValues;

            /// <summary>
            /// This works like the group loader but uses the dark card, which appears only for the
            /// selected group.
            /// </summary>
            internal object LoadDataTemplate() => root.CreateDarkCardTemplate().CreateContent();
        }

        private sealed class ProductItemTemplate
        {
            internal SellerOrderProductsPage root;
            internal object[] parentValues;

            /// <summary>
            /// This returns whatever the page builds for one order product row directly, without
            /// going through a further DataTemplate.
            /// </summary>
            internal object LoadDataTemplate() => root.LoadSellerOrderProductTemplate();
        }
    }
}
