/*
 * Builds the order-tracking page's interface in code: a two-row grid with a 50-unit white header
 * (chat button, title, close button) above an SfTabView of five order tabs. Named tabs and list
 * views are created first and registered in the page's name scope, then laid out. AddOrdersTab
 * builds each tab the same way: it binds its list view to one collection path on the binding
 * context and sets paged loading. It also hands a per-tab template object the tab's containers.
 * GetResourceString supplies font families from application resources.
 */
using System;
using System.Runtime.InteropServices.ComTypes;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Cards;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.OrdersTracking
{
    public partial class OrdersTrackingPage : ContentPage
    {
        private void InitializeComponent()
        {
            TabItemConfirmation = new SfTabItem();
            LvQueue = new SfListView();
            TabItemPreparation = new SfTabItem();
            LvPreparation = new SfListView();
            TabItemOnDelivery = new SfTabItem();
            LvOnDelivery = new SfListView();
            TabItemFinalSale = new SfTabItem();
            LvFinalSale = new SfListView();
            TabItemCanceled = new SfTabItem();
            LvCanceled = new SfListView();

            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("TabItemConfirmation", TabItemConfirmation);
            nameScope.RegisterName("LvQueue", LvQueue);
            nameScope.RegisterName("TabItemPreparation", TabItemPreparation);
            nameScope.RegisterName("LvPreparation", LvPreparation);
            nameScope.RegisterName("TabItemOnDelivery", TabItemOnDelivery);
            nameScope.RegisterName("LvOnDelivery", LvOnDelivery);
            nameScope.RegisterName("TabItemFinalSale", TabItemFinalSale);
            nameScope.RegisterName("LvFinalSale", LvFinalSale);
            nameScope.RegisterName("TabItemCanceled", TabItemCanceled);
            nameScope.RegisterName("LvCanceled", LvCanceled);

            FlowDirection = FlowDirection.RightToLeft;
            NavigationPage.SetHasNavigationBar(this, false);

            var rootGrid = new Grid { RowSpacing = 0 };
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = 50 });
            rootGrid.RowDefinitions.Add(new RowDefinition());

            var header = new StackLayout
            {
                Padding = new Thickness(10, 0),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var btnSupportChat = new ImageButton
            {
                Margin = new Thickness(0),
                Padding = new Thickness(6),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Start,
                Source = new FontImageSource
                {
                    FontFamily = GetResourceString("AwesomeRegular"),
                    Glyph = "\uF590",
                    Color = Color.Black,
                    Size = 20
                }
            };
            btnSupportChat.Clicked += BtnSupportChat_OnClicked;
            header.Children.Add(btnSupportChat);

            var titleLabel = new Label
            {
                FontFamily = GetResourceString("BoldFont"),
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = "تامین سفارشات",
                TextColor = Color.Black,
                VerticalTextAlignment = TextAlignment.Center
            };
            header.Children.Add(titleLabel);

            var btnPageBack = new ImageButton
            {
                Padding = new Thickness(6),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.End,
                Source = new FontImageSource
                {
                    FontFamily = GetResourceString("AwesomeRegular"),
                    Glyph = "\uF00D",
                    Color = Color.Black,
                    Size = 20
                }
            };
            btnPageBack.Clicked += BtnPageBack_OnClicked;
            header.Children.Add(btnPageBack);

            rootGrid.Children.Add(header);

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
            Grid.SetRow(tabView, 1);
            tabView.SelectionChanged += SfTabView_OnSelectionChanged;

            AddOrdersTab(tabView, rootGrid, TabItemConfirmation, "\u200Cتایید", LvQueue, "FactorOrderQueueCollection", true,
                parents => new QueueItemTemplate { parentValues = parents, root = this }.LoadDataTemplate);
            AddOrdersTab(tabView, rootGrid, TabItemPreparation, "\u200Cآماده سازی", LvPreparation, "FactorOrderPreparationCollection", true,
                parents => new PreparationItemTemplate { parentValues = parents, root = this }.LoadDataTemplate);
            AddOrdersTab(tabView, rootGrid, TabItemOnDelivery, "\u200Cدر حال تحویل", LvOnDelivery, "FactorOrderOnDeliveryCollection", false,
                parents => new OnDeliveryItemTemplate { parentValues = parents, root = this }.LoadDataTemplate);
            AddOrdersTab(tabView, rootGrid, TabItemFinalSale, "\u200Cقطعی", LvFinalSale, "FactorOrderFinalSaleCollection", true,
                parents => new FinalSaleItemTemplate { parentValues = parents, root = this }.LoadDataTemplate);
            AddOrdersTab(tabView, rootGrid, TabItemCanceled, "\u200Cلغو شده", LvCanceled, "FactorOrderCanceledCollection", true,
                parents => new CanceledItemTemplate { parentValues = parents, root = this }.LoadDataTemplate);

            rootGrid.Children.Add(tabView);
            Content = rootGrid;
        }

        private void AddOrdersTab(SfTabView tabView, Grid rootGrid, SfTabItem tabItem, string title, SfListView listView,
            string itemsPath, bool rightToLeft, Func<object[], Func<object>> createTemplateLoader)
        {
            tabItem.Title = title;
            tabItem.FontIconFontColor = Color.Gray;
            tabItem.FontIconFontFamily = GetResourceString("AwesomeRegular");
            tabItem.IconFont = "\uF015";
            tabItem.SelectionColor = Color.Black;
            tabItem.TitleFontColor = Color.Gray;
            tabItem.TitleFontFamily = GetResourceString("BoldFont");
            tabItem.TitleFontSize = 14;

            var stack = new StackLayout { Spacing = 0 };
            var card = new SfCardView
            {
                CornerRadius = new Thickness(0),
                HasShadow = false,
                ShadowColor = Color.Gray
            };
            var grid = new Grid
            {
                BackgroundColor = Color.WhiteSmoke,
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            // When the flag is false, the list's direction is left unchanged. Only the on-delivery
            // tab passes false.
            if (rightToLeft)
                listView.FlowDirection = FlowDirection.RightToLeft;
            listView.SetBinding(SfListView.IsBusyProperty, "IsBusy");
            listView.IsScrollBarVisible = false;
            listView.ItemSize = 220;
            listView.ItemSpacing = new Thickness(5);
            listView.SetBinding(SfListView.ItemsSourceProperty, itemsPath);
            listView.SetBinding(SfListView.LoadMoreCommandProperty, "LoadMoreItemsCommand");
            // The binding's source is the list view itself, so LoadMoreItemsCommand receives the
            // list that scrolled to its end.
            listView.SetBinding(SfListView.LoadMoreCommandParameterProperty, new Binding { Source = listView });
            listView.LoadMoreOption = Syncfusion.ListView.XForms.LoadMoreOption.AutoOnScroll;
            listView.Orientation = Syncfusion.ListView.XForms.Orientation.Vertical;
            listView.SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Multiple;
            listView.VerticalOptions = LayoutOptions.FillAndExpand;

            // The loader factory receives this array in a fixed order: template, list, grid, card,
            // stack, tab, tab view, root grid, page.
            var itemTemplate = new DataTemplate();
            ((IDataTemplate)itemTemplate).LoadTemplate = createTemplateLoader(new object[]
            {
                itemTemplate, listView, grid, card, stack, tabItem, tabView, rootGrid, this
            });
            listView.ItemTemplate = itemTemplate;

            grid.Children.Add(listView);
            card.Content = grid;
            stack.Children.Add(card);
            tabItem.Content = stack;
            tabView.Items.Add(tabItem);
        }

        private static string GetResourceString(string key)
        {
            // The cast throws if the key's value is not a string.
            return (string)Application.Current.Resources[key];
        }
    }
}
