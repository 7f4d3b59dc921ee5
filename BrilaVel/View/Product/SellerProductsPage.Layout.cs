/*
 * Builds the seller products page in code: a header row with create, filter, refresh and close
 * buttons, a one-unit divider row, then a content stack holding a horizontal category list, four
 * coloured count labels and a vertically paged product list. The category list gets its own
 * SellerProductCatsViewModel as binding context. The product list binds IsBusy,
 * ProductSearchDtoCollection and LoadMoreItemsCommand from the page's inherited binding context,
 * and passes itself as the load-more parameter. Three count labels send taps to
 * SellerProductFilterPage_CommitFilter with a one-field search dto.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using BrilaVel.Library;
using BrilaVel.ViewModel.Product;
using FFImageLoading.Forms;
using WelbeTra.Dto.Seller;
using Microsoft.AppCenter.Crashes;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.Product
{
    public partial class SellerProductsPage : ContentPage
    {
        /// <summary>
        /// Blocks re-entry into CloseThisPage while a pop is running; the finally block clears it,
        /// so a failed pop still allows a later close.
        /// </summary>
        private bool _closingPage;
        private int _productCount;

        /// <summary>
        /// Assigned only in InitializeComponent, so handlers that touch these controls must not run
        /// before it.
        /// </summary>
        private ImageButton BtnFilterProduct;
        private Label LblPageTitle;
        private SfListView LvSellerProductCat;
        private Label LblCountActive;
        private Label LblCountEndInventory;
        private Label LblCountInactive;
        private Label LblCountEndBuild;
        private SfListView LvSellerProduct;

        private void InitializeComponent()
        {
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            BackgroundColor = Color.White;
            NavigationPage.SetHasNavigationBar(this, false);

            var gridMain = new Grid { RowSpacing = 0 };
            gridMain.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
            gridMain.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            gridMain.RowDefinitions.Add(new RowDefinition());

            #region Header

            var stackHeader = new StackLayout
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
                Source = CreateGlyphSource("\uF067")
            };
            btnCreateNew.Clicked += BtnCreateNew_OnClicked;
            stackHeader.Children.Add(btnCreateNew);

            BtnFilterProduct = new ImageButton
            {
                Margin = new Thickness(0),
                Padding = new Thickness(6),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Start,
                Source = CreateGlyphSource("\uF0B0")
            };
            BtnFilterProduct.Clicked += BtnFilter_OnClicked;
            stackHeader.Children.Add(BtnFilterProduct);

            LblPageTitle = new Label
            {
                FontFamily = FindStringResource("BoldFont"),
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = "محصولات",
                TextColor = Color.Black,
                VerticalTextAlignment = TextAlignment.Center
            };
            stackHeader.Children.Add(LblPageTitle);

            var btnRefreshProducts = new ImageButton
            {
                Padding = new Thickness(6),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.End,
                Source = CreateGlyphSource("\uF364")
            };
            btnRefreshProducts.Clicked += BtnRefreshProducts_OnClicked;
            stackHeader.Children.Add(btnRefreshProducts);

            var btnPageBack = new ImageButton
            {
                Padding = new Thickness(6),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.End,
                Source = CreateGlyphSource("\uF00D")
            };
            btnPageBack.Clicked += BtnPageBack_OnClicked;
            stackHeader.Children.Add(btnPageBack);

            gridMain.Children.Add(stackHeader);

            #endregion Header

            var boxHeaderLine = new BoxView { BackgroundColor = Color.LightGray };
            Grid.SetRow(boxHeaderLine, 1);
            gridMain.Children.Add(boxHeaderLine);

            #region Content

            var stackContent = new StackLayout();
            Grid.SetRow(stackContent, 2);

            stackContent.Children.Add(CreateLine());

            LvSellerProductCat = new SfListView
            {
                AutoFitMode = AutoFitMode.DynamicHeight,
                FlowDirection = FlowDirection.LeftToRight,
                HeightRequest = 35,
                ItemSpacing = new Thickness(5),
                Orientation = Orientation.Horizontal,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Single
            };
            LvSellerProductCat.SetBinding(SfListView.ItemsSourceProperty, "SellerProductCatsDtoCollection");
            LvSellerProductCat.SelectionChanged += LvSellerProductCat_OnSelectionChanged;

            var sellerProductCatsViewModel = new SellerProductCatsViewModel();
            sellerProductCatsViewModel.LoadDataCompleted += SellerProductCatsViewModel_OnLoadDataCompleted;
            LvSellerProductCat.BindingContext = sellerProductCatsViewModel;
            stackContent.Children.Add(LvSellerProductCat);

            stackContent.Children.Add(CreateLine());

            var stackCountFirst = new StackLayout { Orientation = StackOrientation.Horizontal };
            LblCountActive = CreateCountLabel(Color.Green);
            stackCountFirst.Children.Add(LblCountActive);
            LblCountEndInventory = CreateCountLabel(Color.Red);
            var tapEndInventory = new TapGestureRecognizer();
            tapEndInventory.Tapped += BtnToEndInventory_OnTapped;
            LblCountEndInventory.GestureRecognizers.Add(tapEndInventory);
            stackCountFirst.Children.Add(LblCountEndInventory);
            stackContent.Children.Add(stackCountFirst);

            var stackCountSecond = new StackLayout { Orientation = StackOrientation.Horizontal };
            LblCountInactive = CreateCountLabel(Color.Red);
            var tapInactive = new TapGestureRecognizer();
            tapInactive.Tapped += BtnToInActive_OnTapped;
            LblCountInactive.GestureRecognizers.Add(tapInactive);
            stackCountSecond.Children.Add(LblCountInactive);
            LblCountEndBuild = CreateCountLabel(Color.Orange);
            var tapEndBuild = new TapGestureRecognizer();
            tapEndBuild.Tapped += BtnToEndBuild_OnTapped;
            LblCountEndBuild.GestureRecognizers.Add(tapEndBuild);
            stackCountSecond.Children.Add(LblCountEndBuild);
            stackContent.Children.Add(stackCountSecond);

            stackContent.Children.Add(CreateLine());

            LvSellerProduct = new SfListView
            {
                AutoFitMode = AutoFitMode.Height,
                IsScrollBarVisible = false,
                ItemSpacing = new Thickness(0),
                LoadMoreOption = LoadMoreOption.AutoOnScroll,
                Orientation = Orientation.Vertical,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.None
            };
            LvSellerProduct.SetBinding(SfListView.IsBusyProperty, "IsBusy");
            LvSellerProduct.ItemTapped += LvSellerProduct_OnItemTapped;
            LvSellerProduct.SetBinding(SfListView.ItemsSourceProperty, "ProductSearchDtoCollection");
            LvSellerProduct.SetBinding(SfListView.LoadMoreCommandProperty, "LoadMoreItemsCommand");
            LvSellerProduct.SetBinding(SfListView.LoadMoreCommandParameterProperty,
                new Binding(".", source: LvSellerProduct));
            stackContent.Children.Add(LvSellerProduct);

            gridMain.Children.Add(stackContent);

            #endregion Content

            Content = gridMain;
        }

        /// <summary>
        /// If the AwesomeRegular key is missing, FontFamily is null and the glyph falls back to the
        /// default font.
        /// </summary>
        private FontImageSource CreateGlyphSource(string glyph)
        {
            return new FontImageSource
            {
                FontFamily = FindStringResource("AwesomeRegular"),
                Glyph = glyph,
                Color = Color.Black,
                Size = 20
            };
        }

        /// <summary>
        /// Text starts empty and stays blank until other code sets it.
        /// </summary>
        private Label CreateCountLabel(Color textColor)
        {
            return new Label
            {
                FontFamily = FindStringResource("BoldFont"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "",
                TextColor = textColor
            };
        }

        private static BoxView CreateLine()
        {
            return new BoxView
            {
                BackgroundColor = Color.LightGray,
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
        }

        /// <summary>
        /// Returns null when there is no running application or the key is absent. An
        /// OnPlatform&lt;string&gt; resolves to the current platform's value through its implicit
        /// conversion, and any other type also yields null.
        /// </summary>
        private static string FindStringResource(string key)
        {
            if (Application.Current == null ||
                !Application.Current.Resources.TryGetValue(key, out var value))
                return null;

            if (value is OnPlatform<string> onPlatform)
                return onPlatform;

            return value as string;
        }

        protected override bool OnBackButtonPressed()
        {
            CloseThisPage();
            // Returning true suppresses the default back handling; the page is popped
            // through CloseThisPage instead.
            return true;
        }

        private async void CloseThisPage()
        {
            // Ignores a second back press that arrives while the page is being popped.
            if (_closingPage)
                return;

            _closingPage = true;

            try
            {
                AppUtility.PopPage(this);
            }
            catch (Exception ex)
            {
                // Errors are reported to App Center instead of rethrown, because an exception
                // escaping an async void method would crash the app.
                Crashes.TrackError(ex);
            }
            finally
            {
                _closingPage = false;
            }
        }

        /// <summary>
        /// A tapped count label lists only the products in its state, in the chosen category, as
        /// the filter page would with that state alone.
        /// </summary>
        private void BtnToEndInventory_OnTapped(object sender, EventArgs e)
        {
            SellerProductFilterPage_CommitFilter(sender, new ProductSearchForSellerDto { IsEndInventory = false });
        }

        private void BtnToEndBuild_OnTapped(object sender, EventArgs e)
        {
            SellerProductFilterPage_CommitFilter(sender, new ProductSearchForSellerDto { IsEndBuild = false });
        }

        private void BtnToInActive_OnTapped(object sender, EventArgs e)
        {
            SellerProductFilterPage_CommitFilter(sender, new ProductSearchForSellerDto { IsActive = false });
        }
    }
}
