using System;
using System.Collections.Generic;
using Acr.UserDialogs;
using BrilaVel.Library;
using BrilaVel.Library.Repository;
using BrilaVel.View.OrderPreparation;
using WelbeTra.Dto.Seller;
using Rg.Plugins.Popup.Services;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.Cards;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.OrdersTracking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrdersTrackingPage : ContentPage
    {
        /// <summary>
        /// Skips the refresh on the first OnAppearing, which runs straight after construction;
        /// later appearances, such as returning from a pushed page, reload the list.
        /// </summary>
        private bool _init = true;

        public OrdersTrackingPage()
        {
            InitializeComponent();
            ApplyTheme();
        }

        public void ApplyTheme()
        {
            Lib.ThemeChange(this);

            // Only direct children of stackRoot are restyled, and the exact type checks mean
            // subclasses of SfButton, Label or Entry keep their font.
            foreach (var item in stackRoot.Children)
            {
                if (item.GetType() == typeof(SfButton))
                {
                    var btn = (SfButton) item;
                    btn.FontFamily = Lib.GetFontType(Setting.SettingList.FontGlobalConfig);
                }

                if (item.GetType() == typeof(Label))
                {
                    var lbl = (Label) item;
                    lbl.FontFamily = Lib.GetFontType(Setting.SettingList.FontGlobalConfig);
                }

                if (item.GetType() == typeof(Entry))
                {
                    var entry = (Entry) item;
                    entry.FontFamily = Lib.GetFontType(Setting.SettingList.FontGlobalConfig);
                }
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // The flag is cleared only after the check, so the first appearance never triggers
            // RefreshPage.
            if (!_init)
            {
                await RefreshPage();
            }

            _init = false;
        }

        private string GetBoldFont()
        {
            // A page-level "BoldFont" overrides the application one; if neither defines it, the
            // indexer throws KeyNotFoundException.
            if (Resources != null && Resources.TryGetValue("BoldFont", out var value))
            {
                return (string) value;
            }

            return (string) Application.Current.Resources["BoldFont"];
        }

        /// <summary>
        /// Builds one card per order for a list whose items are FactorOrderPreparationDto; the
        /// binding paths "Id", "DeliveryDateStr", "PersianInsertDateStr", "Price" and "ImagesList"
        /// must match that type's property names.
        /// </summary>
        private object LoadOrderTemplate()
        {
            var boldFont = GetBoldFont();

            var cell = new ViewCell();
            var card = new SfCardView
            {
                Margin = new Thickness(0),
                CornerRadius = new Thickness(0)
            };
            var stackMain = new StackLayout { Orientation = StackOrientation.Vertical };

            var stackHeader = new StackLayout
            {
                Margin = new Thickness(10, 0),
                Orientation = StackOrientation.Horizontal
            };

            var lblFactor = new Label
            {
                FontFamily = boldFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = Color.Black
            };
            lblFactor.SetBinding(Label.TextProperty, "Id", stringFormat: "فاکتور : {0}");
            stackHeader.Children.Add(lblFactor);

            var lblDelivery = new Label
            {
                FontFamily = boldFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                TextColor = Color.Black
            };
            lblDelivery.SetBinding(Label.TextProperty, "DeliveryDateStr", stringFormat: " تحویل : {0}");
            stackHeader.Children.Add(lblDelivery);
            stackMain.Children.Add(stackHeader);

            var separator = new BoxView
            {
                Margin = new Thickness(10, 0),
                BackgroundColor = Color.LightGray,
                HeightRequest = 1
            };
            stackMain.Children.Add(separator);

            var stackInsert = new StackLayout
            {
                Margin = new Thickness(10, 0),
                Orientation = StackOrientation.Horizontal
            };
            var lblInsert = new Label
            {
                FontFamily = boldFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.End
            };
            lblInsert.SetBinding(Label.TextProperty, "PersianInsertDateStr", stringFormat: " ثبت : {0}");
            stackInsert.Children.Add(lblInsert);
            stackMain.Children.Add(stackInsert);

            var imagesList = new SfListView
            {
                AutoFitMode = AutoFitMode.DynamicHeight,
                FlowDirection = FlowDirection.LeftToRight,
                IsScrollBarVisible = false,
                Orientation = Orientation.Horizontal,
                SelectionMode = SelectionMode.Multiple,
                ItemTemplate = new DataTemplate(LoadOrderImageTemplate)
            };
            imagesList.SetBinding(SfListView.ItemsSourceProperty, "ImagesList");
            stackMain.Children.Add(imagesList);

            var stackFooter = new StackLayout
            {
                Margin = new Thickness(10),
                Orientation = StackOrientation.Horizontal
            };
            var stackButton = new StackLayout
            {
                HeightRequest = 25,
                Orientation = StackOrientation.Horizontal
            };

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
            // The order id travels to the click handler through AutomationId, which
            // BtnPreparationDetail_OnClicked parses back with Convert.ToInt32; a non-numeric Id
            // would throw there.
            btnDetail.SetBinding(Element.AutomationIdProperty, "Id");
            btnDetail.Clicked += BtnPreparationDetail_OnClicked;
            stackButton.Children.Add(btnDetail);
            stackFooter.Children.Add(stackButton);

            var lblPrice = new Label
            {
                FontFamily = boldFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                TextColor = Color.Red
            };
            // N0 groups thousands with no decimals, so 1250000 is shown as 1,250,000 under an
            // English culture.
            lblPrice.SetBinding(Label.TextProperty, "Price", stringFormat: "{0:N0} تومان");
            stackFooter.Children.Add(lblPrice);
            stackMain.Children.Add(stackFooter);

            card.Content = stackMain;
            cell.View = card;
            return cell;
        }

        private async void BtnPreparationDetail_OnClicked(object sender, EventArgs e)
        {
            var btn = (Button) sender;
            // Convert.ToInt32 returns 0 for a null AutomationId, so a button with no bound id
            // opens the page for order 0.
            var id = Convert.ToInt32(btn.AutomationId);

            var page = new OrderPreparationPage(id);
            // When the detail page raises BackEvent, the list reloads so changes made there show
            // up here.
            page.BackEvent += async (o, args) => { await RefreshPage(); };
            await Navigation.PushAsync(page);
        }

        private async void SfButton_OnClicked(object sender, EventArgs e)
        {
            var btn = (SfButton) sender;
            // This handler expects the sender's AutomationId to hold the numeric id of the item to
            // delete.
            var id = Convert.ToInt32(btn.AutomationId);

            var repo = new PreparationOrderRepository(this);

            var response = await repo.DeleteOrderItem(id);
            if (response.IsSuccess)
            {
                Lib.ShowSuccessAlert(response.Message);
                // Refresh only after a successful delete, so a failed call leaves the current list
                // untouched.
                await RefreshPage();
            }
            else
            {
                Lib.ShowErrorAlert(response.Message);
            }
        }

        private async void DeletePreparationFactorBtn_OnClicked(object sender, EventArgs e)
        {
            // The same button both collapses and expands the order-info panel; only expanding
            // loads data, and the arrow icon tracks the state.
            if (StackOrderInfo.IsVisible)
            {
                StackOrderInfo.IsVisible = false;
                BtnDeletePreparationFactor.Icon = Setting.SettingList.DownArrow;
            }
            else
            {
                StackOrderInfo.IsVisible = true;
                BtnDeletePreparationFactor.Icon = Setting.SettingList.UpArrow;

                UserDialogs.Instance.ShowLoading("درحال بارگذاری صفحه...");

                var repo = new PreparationOrderRepository(this);
                // The repository call is synchronous, so the UI thread waits on it while the
                // loading dialog is shown.
                var response = repo.GetDriverActiveOrderList();
                if (response.IsSuccess)
                {
                    // Both branches hide the loading dialog so it cannot remain on screen after
                    // either outcome.
                    UserDialogs.Instance.HideLoading();
                    var dtoList = (List<FactorOrderPreparationDto>) response.Result;
                    // Replaces the list's whole source; the active-order list and the driver list
                    // in RefreshPage share the same MyListView.
                    MyListView.DataSource.DataSource = dtoList;
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    Lib.ShowErrorAlert(response.Message);
                }
            }
        }

        private async void LoadFileBtn_OnClicked(object sender, EventArgs e)
        {
            // Prefixes the file scheme so Launcher gets an absolute Uri; the Uri constructor
            // throws if the resulting path is not a valid URI.
            var path = @"file://" + Lib.GetDownloadDirectoryPath();
            await Launcher.OpenAsync(new Uri(path));
        }

        private async void BtnRefreshList_OnClicked(object sender, EventArgs e)
        {
            // RefreshPage hides this dialog on both success and failure, so the show here and the
            // hide there must stay paired.
            UserDialogs.Instance.ShowLoading("درحال بارگذاری صفحه...");
            await RefreshPage();
        }

        private async System.Threading.Tasks.Task RefreshPage()
        {
            var repo = new PreparationOrderRepository(this);

            // Null is passed as the filter argument, so this always loads the unfiltered order
            // list.
            var response = repo.GetOrderListForDriver(null);
            if (response.IsSuccess)
            {
                var dtoList = (List<FactorOrderPreparationDto>) response.Result;
                MyListView.DataSource.DataSource = dtoList;
                UserDialogs.Instance.HideLoading();
            }
            else
            {
                UserDialogs.Instance.HideLoading();
                Lib.ShowErrorAlert(response.Message);
            }
        }
    }
}
