/*
 * Builds the products tracking page in code: a white header row with support-chat and back
 * buttons, and a five-tab view below it, each tab showing one bound list inside a card. Every list
 * comes from CreateListView, which binds by path against the page's binding context, so all lists
 * share the same busy flag and load-more command and differ only in their collection. The canceled
 * tab also gets a card with two total labels above its list.
 */
using BrilaVel.ViewModel.ProductsTracking;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Rg.Plugins.Popup.Extensions;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Cards;
using Syncfusion.XForms.TabView;
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.ProductsTracking
{
    public partial class ProductsTrackingPage : ContentPage
    {
        /// <summary>
        /// Assigned only inside InitializeComponent, so these stay null until it has run.
        /// </summary>
        private SfTabItem TabItemConfirmation;
        private SfListView LvQueue;
        private SfTabItem TabItemPreparation;
        private SfListView LvPreparation;
        private SfTabItem TabItemOnDelivery;
        private SfListView LvOnDelivery;
        private SfTabItem TabItemFinalSale;
        private SfListView LvFinalSale;
        private SfTabItem TabItemCanceled;
        private Label LblTotalPriceCanceled;
        private Label LblTotalCountCanceled;
        private SfListView LvCanceled;

        /// <summary>
        /// The root grid has a fixed 50-unit header in row 0, and the tab view fills the star-sized
        /// row 1 through Grid.SetRow.
        /// </summary>
        private void InitializeComponent()
        {
            FlowDirection = FlowDirection.RightToLeft;
            NavigationPage.SetHasNavigationBar(this, false);

            var supportChatButton = new ImageButton
            {
                Margin = new Thickness(0),
                Padding = new Thickness(6),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Start,
                Source = CreateHeaderIcon("\uF590")
            };
            supportChatButton.Clicked += BtnSupportChat_OnClicked;

            var titleLabel = new Label
            {
                FontFamily = FontResource("BoldFont"),
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = "تامین محصولات",
                TextColor = Color.Black,
                VerticalTextAlignment = TextAlignment.Center
            };

            var pageBackButton = new ImageButton
            {
                Padding = new Thickness(6),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.End,
                Source = CreateHeaderIcon("\uF00D")
            };
            pageBackButton.Clicked += BtnPageBack_OnClicked;

            var header = new StackLayout
            {
                Padding = new Thickness(10, 0),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = { supportChatButton, titleLabel, pageBackButton }
            };

            var tabView = new SfTabView
            {
                DisplayMode = TabDisplayMode.Text,
                EnableSwiping = false,
                FlowDirection = FlowDirection.RightToLeft,
                TabHeaderBackgroundColor = Color.White,
                TabHeaderPosition = TabHeaderPosition.Top,
                TabHeight = 30,
                VisibleHeaderCount = 5,
                SelectionIndicatorSettings = new SelectionIndicatorSettings { Color = Color.Black }
            };
            tabView.SelectionChanged += SfTabView_OnSelectionChanged;
            Grid.SetRow(tabView, 1);

            LvQueue = CreateListView("FactorProductQueueCollection", LoadQueueItemTemplate);
            TabItemConfirmation = CreateTabItem("\u200Cتایید", CreateSingleListGrid(LvQueue));
            tabView.Items.Add(TabItemConfirmation);

            LvPreparation = CreateListView("FactorProductPreparationCollection", LoadPreparationItemTemplate);
            TabItemPreparation = CreateTabItem("\u200Cآماده سازی", CreateSingleListGrid(LvPreparation));
            tabView.Items.Add(TabItemPreparation);

            LvOnDelivery = CreateListView("FactorProductOnDeliveryCollection", LoadOnDeliveryItemTemplate, false);
            TabItemOnDelivery = CreateTabItem("\u200Cدر حال تحویل", CreateSingleListGrid(LvOnDelivery));
            tabView.Items.Add(TabItemOnDelivery);

            LvFinalSale = CreateListView("FactorProductFinalSaleCollection", LoadFinalSaleItemTemplate);
            TabItemFinalSale = CreateTabItem("\u200Cقطعی", CreateSingleListGrid(LvFinalSale));
            tabView.Items.Add(TabItemFinalSale);

            LblTotalPriceCanceled = new Label
            {
                FontFamily = FontResource("BoldFont"),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Red
            };
            LblTotalCountCanceled = new Label
            {
                FontFamily = FontResource("BoldFont"),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Green
            };
            var canceledGrid = CreateListGrid();
            canceledGrid.RowDefinitions.Add(new RowDefinition { Height = 40 });
            canceledGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            canceledGrid.Children.Add(new SfCardView
            {
                Margin = new Thickness(5),
                CornerRadius = new Thickness(0),
                Content = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0,
                    Children = { LblTotalPriceCanceled, LblTotalCountCanceled }
                }
            });
            LvCanceled = CreateListView("FactorProductCanceledCollection", LoadCanceledProductTemplate);
            Grid.SetRow(LvCanceled, 1);
            canceledGrid.Children.Add(LvCanceled);
            TabItemCanceled = CreateTabItem("\u200Cلغو شده", canceledGrid);
            tabView.Items.Add(TabItemCanceled);

            var root = new Grid { RowSpacing = 0 };
            root.RowDefinitions.Add(new RowDefinition { Height = 50 });
            root.RowDefinitions.Add(new RowDefinition());
            root.Children.Add(header);
            root.Children.Add(tabView);

            Content = root;
        }

        /// <summary>
        /// Reads the app-wide resource and casts it to string, so the key must exist and hold a
        /// string, or the cast or lookup throws.
        /// </summary>
        private static string FontResource(string key)
        {
            return (string)Application.Current.Resources[key];
        }

        private static FontImageSource CreateHeaderIcon(string glyph)
        {
            return new FontImageSource
            {
                FontFamily = FontResource("AwesomeRegular"),
                Glyph = glyph,
                Color = Color.Black,
                Size = 20
            };
        }

        /// <summary>
        /// The content goes into a borderless, square card, which is the only child of a
        /// StackLayout. Every tab gets the same icon glyph, but the tab view here only shows text.
        /// </summary>
        private static SfTabItem CreateTabItem(string title, Grid content)
        {
            var card = new SfCardView
            {
                CornerRadius = new Thickness(0),
                HasShadow = false,
                ShadowColor = Color.Gray,
                Content = content
            };

            return new SfTabItem
            {
                Title = title,
                FontIconFontColor = Color.Gray,
                FontIconFontFamily = FontResource("AwesomeRegular"),
                IconFont = "\uF015",
                SelectionColor = Color.Black,
                TitleFontColor = Color.Gray,
                TitleFontFamily = FontResource("BoldFont"),
                TitleFontSize = 14,
                Content = new StackLayout { Spacing = 0, Children = { card } }
            };
        }

        private static Grid CreateListGrid()
        {
            return new Grid
            {
                BackgroundColor = Color.WhiteSmoke,
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
        }

        /// <summary>
        /// The single star row lets the list take all of the grid's height.
        /// </summary>
        private static Grid CreateSingleListGrid(SfListView listView)
        {
            var grid = CreateListGrid();
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            grid.Children.Add(listView);
            return grid;
        }

        /// <summary>
        /// When rightToLeft is false, FlowDirection keeps its default value.
        /// </summary>
        private static SfListView CreateListView(string itemsSourcePath, Func<object> loadItemTemplate, bool rightToLeft = true)
        {
            var listView = new SfListView
            {
                IsScrollBarVisible = false,
                ItemSize = 220,
                ItemSpacing = new Thickness(5),
                LoadMoreOption = LoadMoreOption.AutoOnScroll,
                Orientation = Syncfusion.ListView.XForms.Orientation.Vertical,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Multiple,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ItemTemplate = new DataTemplate(loadItemTemplate)
            };
            if (rightToLeft)
                listView.FlowDirection = FlowDirection.RightToLeft;

            listView.SetBinding(SfListView.IsBusyProperty, "IsBusy");
            // The path is resolved against the list's inherited binding context.
            listView.SetBinding(SfListView.ItemsSourceProperty, itemsSourcePath);
            listView.SetBinding(SfListView.LoadMoreCommandProperty, "LoadMoreItemsCommand");
            // Path "." with the list itself as source passes the list view as the load-more
            // command parameter.
            listView.SetBinding(SfListView.LoadMoreCommandParameterProperty, new Binding(".", source: listView));
            return listView;
        }
    }
}
