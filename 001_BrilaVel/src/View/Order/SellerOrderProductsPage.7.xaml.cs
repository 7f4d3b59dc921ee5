using System.Threading.Tasks;
using BrilaVel.Model.Orders;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.Order
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SellerOrderProductsPage : ContentPage
    {
        public SellerOrderProductsPage()
        {
            InitializeComponent();
            // The template is set after InitializeComponent, because the list and the page
            // resources are only available once the XAML has loaded.
            Init();
        }

        private void Init()
        {
            // The template is built in code and its factory runs for every row the list creates.
            // Each row gets its own view instances, and every binding resolves against that row's
            // item.
            lst.ItemTemplate = new DataTemplate(() =>
            {
                var imageSeller = new Image
                {
                    Margin = new Thickness(System.Convert.ToDouble(Resources["DimComponentNormalMargin"]),
                               System.Convert.ToDouble(Resources["DimComponentMinMargin"]), 0,
                               System.Convert.ToDouble(Resources["DimComponentBigMargin"])),
                };
                // The logo spans both content rows of the first column. The title and the score
                // block sit in the second column.
                imageSeller.SetValue(Grid.ColumnProperty, 0);
                imageSeller.SetValue(Grid.RowSpanProperty, 2);
                // ShowImage hides the logo, but its column keeps its share of the width.
                imageSeller.SetBinding((Image.IsVisibleProperty),
                    new Binding(nameof(SellerOrderProductItem.ShowImage)));
                imageSeller.SetBinding((Image.WidthRequestProperty),
                    new Binding(nameof(SellerOrderProductItem.SellerLogoWidth)));
                imageSeller.SetBinding((Image.HeightRequestProperty),
                    new Binding(nameof(SellerOrderProductItem.SellerLogoHeight)));
                // Platform-specific logo paths are chosen once, when the template runs, so each
                // platform binds only its own property of the item.
                imageSeller.SetBinding((Image.SourceProperty),
                    new Binding(Device.RuntimePlatform == Device.iOS ? "SellerLogoUrlIos" : "SellerLogoUrlAndroid"));

                var lbName = new Label
                {
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontFamily = Resources["IranSansBold"].ToString(),
                    MaxLines = 3,
                    FontSize = 14,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    TextColor = (Color)Resources["GrayDarkColor4"]
                };
                lbName.SetValue(Grid.RowProperty, 0);
                lbName.SetValue(Grid.ColumnProperty, 1);
                lbName.SetBinding(Label.TextProperty, new Binding(nameof(SellerOrderProductItem.Title)));

                // The nested grid has a caption row across both columns above a second row for the
                // score. This gives the score block a layout separate from the price labels.
                var gridScore = new Grid
                {
                    Margin = new Thickness(0, 0, 0, System.Convert.ToDouble(Resources["DimComponentBigMargin"])),
                    ColumnSpacing = 5,
                    RowDefinitions =
                    {
                        new RowDefinition(),
                        new RowDefinition(),
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition(new GridLength(1, GridUnitType.Star)),
                        new ColumnDefinition(new GridLength(1, GridUnitType.Star)),
                    },
                };
                gridScore.SetValue(Grid.RowProperty, 1);
                gridScore.SetValue(Grid.ColumnProperty, 1);

                var lbPartName = new Label
                {
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontFamily = Resources["IranSansBold"].ToString(),
                    FontSize = 14,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    TextColor = (Color)Resources["GrayDarkColor4"],
                    Text = "امتیاز شما از 5 درصد"
                };
                lbPartName.SetValue(Grid.RowProperty, 0);
                lbPartName.SetValue(Grid.ColumnProperty, 0);
                // The caption spans both columns so it stays centered above the score.
                lbPartName.SetValue(Grid.ColumnSpanProperty, 2);
                lbPartName.SetValue(Label.HorizontalOptionsProperty, LayoutOptions.Center);

                var lbScoreStr = new Label
                {
                    FontFamily = Resources["IranSansBold"].ToString(),
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.Center,
                    FontSize = 14,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    TextColor = (Color)Resources["GrayDarkColor4"],
                };
                lbScoreStr.SetValue(Grid.RowProperty, 1);
                lbScoreStr.SetValue(Grid.ColumnProperty, 1);
                lbScoreStr.SetValue(Label.HorizontalOptionsProperty, LayoutOptions.End);

                lbScoreStr.SetBinding(Label.TextProperty, new Binding(nameof(SellerOrderProductItem.Score)));

                var lbPrice = new Label
                {
                    Margin = new Thickness(0, System.Convert.ToDouble(Resources["DimComponentMinMargin"])),
                    FontFamily = Resources["IranSansMedium"].ToString(),
                    FontSize = 14,
                    VerticalOptions = LayoutOptions.Center,
                    TextColor = (Color)Resources["GrayDarkColor4"],
                    BackgroundColor = (Color)Resources["GrayColor"],
                    LineBreakMode = LineBreakMode.TailTruncation,
                };
                // This label shares row 1, column 1 of the main grid with the score block, so the
                // two overlap in that cell.
                lbPrice.SetValue(Grid.ColumnProperty, 1);
                lbPrice.SetValue(Grid.RowProperty, 1);
                lbPrice.SetValue(Grid.ColumnSpanProperty, 1);
                lbPrice.SetValue(Label.HorizontalOptionsProperty, LayoutOptions.Center);

                // The original price is shown only when a discount applies. Otherwise only the
                // final price appears.
                lbPrice.SetBinding(IsVisibleProperty, new Binding(nameof(SellerOrderProductItem.ShowDiscount)));
                lbPrice.SetBinding(Label.TextProperty, new Binding(nameof(SellerOrderProductItem.Price)));

                var lbDiscountedPrice = new Label
                {
                    Margin = new Thickness(0, System.Convert.ToDouble(Resources["DimComponentMinMargin"])),
                    VerticalOptions = LayoutOptions.Center,
                    FontFamily = Resources["IranSansMedium"].ToString(),
                    FontSize = 15,
                    TextColor = (Color)Resources["BlackColor"],
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                lbDiscountedPrice.SetValue(Grid.RowProperty, 1);
                lbDiscountedPrice.SetValue(Grid.ColumnProperty, 0);
                lbDiscountedPrice.SetValue(Label.HorizontalOptionsProperty, LayoutOptions.Center);

                lbDiscountedPrice.SetBinding(Label.TextProperty, new Binding(nameof(SellerOrderProductItem.FinalPriceStr)));

                var lbDiscount = new Label
                {
                    FontFamily = Resources["IranSansMedium"].ToString(),
                    FontSize = 13,
                    Margin = new Thickness(System.Convert.ToDouble(Resources["DimComponentNormalMargin"]),
                               System.Convert.ToDouble(Resources["DimComponentMinMargin"]), 0, 0),
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    TextColor = (Color)Resources["WhiteColor"],
                    BackgroundColor = (Color)Resources["Accent"],
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                // The badge shares row 0, column 1 with the title, so it draws over it.
                lbDiscount.SetValue(Grid.ColumnProperty, 1);
                lbDiscount.SetValue(Grid.RowProperty, 0);
                lbDiscount.SetValue(Grid.ColumnSpanProperty, 1);
                lbDiscount.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
                lbDiscount.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
                lbDiscount.SetValue(Label.HorizontalOptionsProperty, LayoutOptions.Center);

                // The discount badge uses the same ShowDiscount flag as the original price, so the
                // two always appear or hide together.
                lbDiscount.SetBinding(IsVisibleProperty, new Binding(nameof(SellerOrderProductItem.ShowDiscount)));
                lbDiscount.SetBinding(Label.TextProperty,
                    new Binding(nameof(SellerOrderProductItem.DiscountPresentStr)));

                // Column widths follow a 1:3 star ratio. On a 400-unit row, the logo column gets
                // 100 units and the text column gets 300. The last row is a fixed 10-unit spacer.
                var mainGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.Fill,
                    Margin = new Thickness(0, 0, 0, System.Convert.ToDouble(Resources["DimComponentMinMargin"])),
                    BackgroundColor = (Color)Resources["WhiteColor"],
                    RowDefinitions =
                    {
                        new RowDefinition(),
                        new RowDefinition(new GridLength(1, GridUnitType.Star)),
                        new RowDefinition {Height = new GridLength(10, GridUnitType.Absolute)},
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition(new GridLength(1, GridUnitType.Star)),
                        new ColumnDefinition(new GridLength(3, GridUnitType.Star)),
                    },
                    
                };
                // Children draw in the order they are added, so later labels appear above earlier
                // ones where cells overlap.
                mainGrid.Children.Add(imageSeller);
                mainGrid.Children.Add(lbName);
                gridScore.Children.Add(lbPartName);
                gridScore.Children.Add(lbScoreStr);
                mainGrid.Children.Add(gridScore);
                mainGrid.Children.Add(lbPrice);
                mainGrid.Children.Add(lbDiscountedPrice);
                mainGrid.Children.Add(lbDiscount);

                // Wrapping the grid in a ViewCell gives the list view the cell type its template
                // expects.
                return new ViewCell {View = mainGrid};
            });
        }


        private void btnOrders_OnClicked(object sender, System.EventArgs e)
        {
            // Clearing ItemsSource first makes the list take the next assignment as a new source
            // and rebuild its rows, even if the same collection is assigned again.
            lst.ItemsSource = null;
            lst.ItemsSource = vm.List;
        }

        private void btnWaitList_OnClicked(object sender, System.EventArgs e)
        {
            // Clearing first has the same effect here as in the order-list handler.
            lst.ItemsSource = null;
            lst.ItemsSource = vm.WaitList;
        }

        private bool _running;
        /// <summary>
        /// Async void is the form an event handler must take. Anything thrown after the await is
        /// not returned to the list view.
        /// </summary>
        private async void lst_OnItemAppearing(object sender, Syncfusion.ListView.XForms.ItemAppearingEventArgs e)
        {
            // Loading more starts only when the row just shown is the last index of vm.List, the
            // view model reports more items, and no earlier request is still inside its pause.
            // With 20 items, only the appearance of index 19 triggers a load.
            if (e.Index != vm.List.Count - 1 || !vm.HasMore || _running) return;
            // The flag is raised before the command runs, so rows that appear while the command is
            // running return early instead of queuing duplicate loads.
            _running = true;
            vm.MoreCommand.Execute(0);

            // The flag is cleared after a fixed 1.5 second pause, not when the command finishes. A
            // load that takes longer can still be triggered again by the next last-row appearance.
            await Task.Delay(1500);
            _running = false;
        }
    }
}
