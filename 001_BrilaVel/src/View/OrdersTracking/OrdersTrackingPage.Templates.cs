using FFImageLoading.Forms;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Cards;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;

namespace BrilaVel.View.OrdersTracking
{
    /// <summary>
    /// The named elements and item templates that InitializeComponent asks for: each template
    /// holder forwards to a card builder of this page; the on-delivery card is built here.
    /// </summary>
    public partial class OrdersTrackingPage
    {
        private SfTabItem TabItemConfirmation;
        private SfTabItem TabItemPreparation;
        private SfTabItem TabItemOnDelivery;
        private SfTabItem TabItemFinalSale;
        private SfTabItem TabItemCanceled;
        private SfListView LvQueue;
        private SfListView LvPreparation;
        private SfListView LvOnDelivery;
        private SfListView LvFinalSale;
        private SfListView LvCanceled;

        /// <summary>
        /// Holds the canceled cards' image template, which LoadDataTemplate assigns to it.
        /// </summary>
        private readonly SfListView LstCanceledOrders = new SfListView();

        private object LoadOrderImageTemplate() => CreateOrderImageTemplate().CreateContent();

        private object LoadFinalSaleImageTemplate() => CreateFinalSaleImageTemplate().CreateContent();

        private object LoadCanceledOrderImageTemplate()
        {
            if (LstCanceledOrders.ItemTemplate == null)
                LoadDataTemplate();
            return LstCanceledOrders.ItemTemplate.CreateContent();
        }

        /// <summary>
        /// The on-delivery card of OrdersTrackingPage.xaml: Id and delivery date, insert date, a
        /// strip of 60 by 60 images, then the "جزئیات" button (the Id in its AutomationId) and the
        /// price.
        /// </summary>
        private object LoadOnDeliveryTemplate()
        {
            var boldFont = GetBoldFont();

            var factorLabel = new Label { FontFamily = boldFont, HorizontalOptions = LayoutOptions.FillAndExpand, HorizontalTextAlignment = TextAlignment.Start, TextColor = Color.Black };
            factorLabel.SetBinding(Label.TextProperty, new Binding("Id", stringFormat: "فاکتور : {0}"));

            var deliveryLabel = new Label { FontFamily = boldFont, HorizontalOptions = LayoutOptions.FillAndExpand, HorizontalTextAlignment = TextAlignment.End, TextColor = Color.Black };
            deliveryLabel.SetBinding(Label.TextProperty, new Binding("DeliveryDateStr", stringFormat: " تحویل : {0}"));

            var insertDateLabel = new Label { FontFamily = boldFont, HorizontalOptions = LayoutOptions.FillAndExpand, HorizontalTextAlignment = TextAlignment.End };
            insertDateLabel.SetBinding(Label.TextProperty, new Binding("PersianInsertDateStr", stringFormat: " ثبت : {0}"));

            var imagesList = new SfListView
            {
                AutoFitMode = AutoFitMode.DynamicHeight,
                FlowDirection = FlowDirection.LeftToRight,
                IsScrollBarVisible = false,
                Orientation = Syncfusion.ListView.XForms.Orientation.Horizontal,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.None,
                ItemTemplate = new DataTemplate(() =>
                {
                    var image = new CachedImage { Margin = new Thickness(5, 2), Aspect = Aspect.Fill, HeightRequest = 60, WidthRequest = 60 };
                    image.SetBinding(CachedImage.SourceProperty, ".");
                    return image;
                })
            };
            imagesList.SetBinding(SfListView.ItemsSourceProperty, new Binding("ImagesList"));

            var detailButton = new Button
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
            detailButton.SetBinding(Element.AutomationIdProperty, new Binding("Id"));
            detailButton.Clicked += BtnOnDeliveryDetail_OnClicked;

            var priceLabel = new Label { FontFamily = boldFont, HorizontalOptions = LayoutOptions.FillAndExpand, HorizontalTextAlignment = TextAlignment.End, TextColor = Color.Red };
            priceLabel.SetBinding(Label.TextProperty, new Binding("Price", stringFormat: "{0:N0} تومان"));

            var content = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Children =
                {
                    new StackLayout { Margin = new Thickness(10, 0), Orientation = StackOrientation.Horizontal, Children = { factorLabel, deliveryLabel } },
                    new BoxView { Margin = new Thickness(10, 0), BackgroundColor = Color.LightGray, HeightRequest = 1 },
                    new StackLayout { Margin = new Thickness(10, 0), Orientation = StackOrientation.Horizontal, Children = { insertDateLabel } },
                    imagesList,
                    new StackLayout
                    {
                        Margin = new Thickness(10),
                        Orientation = StackOrientation.Horizontal,
                        Children =
                        {
                            new StackLayout { HeightRequest = 25, Orientation = StackOrientation.Horizontal, Children = { detailButton } },
                            priceLabel
                        }
                    }
                }
            };

            return new ViewCell { View = new SfCardView { Margin = new Thickness(0), CornerRadius = new Thickness(0), Content = content } };
        }

        private class QueueItemTemplate
        {
            internal object[] parentValues;
            internal OrdersTrackingPage root;

            internal object LoadDataTemplate() => root.LoadOrderQueueItemTemplate();
        }

        private class PreparationItemTemplate
        {
            internal object[] parentValues;
            internal OrdersTrackingPage root;

            internal object LoadDataTemplate() => root.LoadOrderTemplate();
        }

        private class OnDeliveryItemTemplate
        {
            internal object[] parentValues;
            internal OrdersTrackingPage root;

            internal object LoadDataTemplate() => root.LoadOnDeliveryTemplate();
        }

        private class FinalSaleItemTemplate
        {
            internal object[] parentValues;
            internal OrdersTrackingPage root;

            internal object LoadDataTemplate() => root.LoadFinalSaleTemplate();
        }

        private class CanceledItemTemplate
        {
            internal object[] parentValues;
            internal OrdersTrackingPage root;

            internal object LoadDataTemplate() => root.LoadCanceledOrderTemplate();
        }
    }
}
