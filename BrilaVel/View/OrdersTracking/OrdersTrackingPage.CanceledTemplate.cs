/*
 * Builds the list item template for a canceled order entirely in code, as a card holding a header
 * row, a divider, an insert-date row, a horizontal image strip and a footer. Every binding path
 * comes from a FactorOrderCanceledDto property through nameof, so the texts resolve against that
 * DTO's Id, DeliveryDateStr, PersianInsertDateStr, ImagesList and Price. Images in the strip are
 * rendered by LoadCanceledOrderImageTemplate, and the footer's button sends clicks to
 * BtnCanceledDetail_OnClicked.
 */
using WelbeTra.Dto.Seller;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Cards;
using Xamarin.Forms;

namespace BrilaVel.View.OrdersTracking
{
    public partial class OrdersTrackingPage : ContentPage
    {
        #region Methods

        #region Templates

        /// <summary>
        /// Each call creates a fresh set of views, so every item gets its own cell and bindings.
        /// Returning object matches the Func&lt;object&gt; shape that a DataTemplate factory
        /// accepts.
        /// </summary>
        private object LoadCanceledOrderTemplate()
        {
            var factorLabel = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = Color.Black
            };
            // A dynamic resource keeps the font tied to the "BoldFont" key, so the label follows
            // that resource if it changes at runtime.
            factorLabel.SetDynamicResource(Label.FontFamilyProperty, "BoldFont");
            // The format string places the bound Id at {0} after fixed prefix text.
            factorLabel.SetBinding(Label.TextProperty, nameof(FactorOrderCanceledDto.Id), stringFormat: "فاکتور : {0}");

            // Both header labels use FillAndExpand and share the row, with this one aligned to the
            // end and the Id label to the start.
            var deliveryLabel = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                TextColor = Color.Black
            };
            deliveryLabel.SetDynamicResource(Label.FontFamilyProperty, "BoldFont");
            deliveryLabel.SetBinding(Label.TextProperty, nameof(FactorOrderCanceledDto.DeliveryDateStr), stringFormat: " تحویل : {0}");

            var headerLayout = new StackLayout
            {
                Margin = new Thickness(10, 0),
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    factorLabel,
                    deliveryLabel
                }
            };

            // No TextColor is set here, so this label uses the default color, unlike the other
            // labels.
            var insertDateLabel = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.End
            };
            insertDateLabel.SetDynamicResource(Label.FontFamilyProperty, "BoldFont");
            insertDateLabel.SetBinding(Label.TextProperty, nameof(FactorOrderCanceledDto.PersianInsertDateStr), stringFormat: " ثبت : {0}");

            var insertDateLayout = new StackLayout
            {
                Margin = new Thickness(10, 0),
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    insertDateLabel
                }
            };

            // FlowDirection is fixed to LeftToRight, so the images run left to right whatever the
            // page's direction, and DynamicHeight sizes each item to its content.
            var imageList = new SfListView
            {
                AutoFitMode = AutoFitMode.DynamicHeight,
                FlowDirection = FlowDirection.LeftToRight,
                IsScrollBarVisible = false,
                Orientation = Syncfusion.ListView.XForms.Orientation.Horizontal,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.None,
                ItemTemplate = new DataTemplate(LoadCanceledOrderImageTemplate)
            };
            // Each element of ImagesList becomes one item built by LoadCanceledOrderImageTemplate.
            imageList.SetBinding(SfListView.ItemsSourceProperty, nameof(FactorOrderCanceledDto.ImagesList));

            var detailButton = new Button
            {
                Padding = new Thickness(0),
                BackgroundColor = Color.White,
                BorderColor = Color.WhiteSmoke,
                BorderWidth = 2,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "جزئیات",
                TextColor = Color.Black
            };
            // Binding Id into AutomationId stores the order's Id on the button itself.
            detailButton.SetBinding(Element.AutomationIdProperty, nameof(FactorOrderCanceledDto.Id));
            // The same handler is attached to the button in every created cell.
            detailButton.Clicked += BtnCanceledDetail_OnClicked;
            detailButton.SetDynamicResource(Button.FontFamilyProperty, "BoldFont");

            var priceLabel = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                TextColor = Color.Red
            };
            priceLabel.SetDynamicResource(Label.FontFamilyProperty, "BoldFont");
            // The N0 format adds digit grouping and drops decimals. For example, 1250000.4 shows
            // as 1,250,000 under a culture that groups with commas.
            priceLabel.SetBinding(Label.TextProperty, nameof(FactorOrderCanceledDto.Price), stringFormat: "{0:N0} تومان");

            var footer = new StackLayout
            {
                Margin = new Thickness(10),
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    new StackLayout
                    {
                        // The wrapper's fixed height of 25 caps the button's height in the footer
                        // row.
                        HeightRequest = 25,
                        Orientation = StackOrientation.Horizontal,
                        Children =
                        {
                            detailButton
                        }
                    },
                    priceLabel
                }
            };

            //Factor Info 
            var viewCell = new ViewCell
            {
                View = new SfCardView
                {
                    Margin = new Thickness(0),
                    CornerRadius = new Thickness(0),
                    Content = new StackLayout
                    {
                        Orientation = StackOrientation.Vertical,
                        Children =
                        {
                            headerLayout,
                            new BoxView{Margin = new Thickness(10,0), BackgroundColor = Color.LightGray,HeightRequest = 1},
                            insertDateLayout,
                            imageList,
                            footer
                        }
                    },
                }
            };

            // The card sits inside a ViewCell, which serves as the item's root view.
            return viewCell;
        }

        #endregion

        #endregion
    }
}
