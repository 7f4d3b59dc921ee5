/*
 * Builds in code the card that shows one factor in the tracking pages' stage lists and wraps it in
 * a ViewCell. Its labels, image strip and button bind to the item by property name (Id,
 * DeliveryDateStr, PersianInsertDateStr, ImagesList, Price), so any item type with these
 * properties fits; a missing one leaves that part blank. Callers choose the bold font, how the
 * image strip selects, the template of each image and the detail button's click handler.
 */
using System;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Cards;
using Xamarin.Forms;

namespace BrilaVel.View
{
    /// <summary>
    /// The factor card of the tracking pages' stage lists: Id and delivery date, insert date, the
    /// image strip, then the "جزئیات" button (the Id in its AutomationId) and the price.
    /// </summary>
    internal static class FactorCard
    {
        /// <summary>
        /// Each call builds a new set of controls. OrdersTrackingPage passes SelectionMode.None
        /// with its own image template; ProductsTrackingPage passes Multiple with
        /// CreateProductImageTemplate.
        /// </summary>
        internal static ViewCell Create(string boldFont, Syncfusion.ListView.XForms.SelectionMode imagesSelectionMode, DataTemplate imageTemplate, EventHandler detailClicked)
        {
            var factorLabel = new Label
            {
                FontFamily = boldFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = Color.Black
            };
            // The string format fills {0} with the bound value, so a factor with Id 1024 reads
            // "فاکتور : 1024".
            factorLabel.SetBinding(Label.TextProperty, new Binding("Id", stringFormat: "فاکتور : {0}"));

            var deliveryLabel = new Label
            {
                FontFamily = boldFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                TextColor = Color.Black
            };
            // The delivery date arrives as ready text in DeliveryDateStr, so the card does no date
            // formatting of its own.
            deliveryLabel.SetBinding(Label.TextProperty, new Binding("DeliveryDateStr", stringFormat: " تحویل : {0}"));

            var insertDateLabel = new Label
            {
                FontFamily = boldFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.End
            };
            // This label sets no TextColor, so it keeps the platform's default color, unlike the
            // black labels above.
            insertDateLabel.SetBinding(Label.TextProperty, new Binding("PersianInsertDateStr", stringFormat: " ثبت : {0}"));

            // FlowDirection is set to LeftToRight so the horizontal strip runs left to right
            // whatever direction the page uses.
            var imagesList = new SfListView
            {
                AutoFitMode = AutoFitMode.DynamicHeight,
                FlowDirection = FlowDirection.LeftToRight,
                IsScrollBarVisible = false,
                Orientation = Syncfusion.ListView.XForms.Orientation.Horizontal,
                SelectionMode = imagesSelectionMode,
                ItemTemplate = imageTemplate
            };
            // Each element of ImagesList becomes the binding context of one view made from
            // imageTemplate.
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
            // A Clicked handler receives only the sender, so binding the Id into AutomationId lets
            // it tell from the button which factor was tapped; the binding turns the int into
            // text.
            detailButton.SetBinding(Element.AutomationIdProperty, new Binding("Id"));
            // The same handler is attached to every card built with it, and it can tell the cards
            // apart only through the sender.
            detailButton.Clicked += detailClicked;

            var priceLabel = new Label
            {
                FontFamily = boldFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                TextColor = Color.Red
            };
            // N0 adds group separators from the current culture and no decimals, e.g. 1250000
            // becomes "1,250,000 تومان" under en-US.
            priceLabel.SetBinding(Label.TextProperty, new Binding("Price", stringFormat: "{0:N0} تومان"));

            var content = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Children =
                {
                    new StackLayout
                    {
                        Margin = new Thickness(10, 0),
                        Orientation = StackOrientation.Horizontal,
                        Children = { factorLabel, deliveryLabel }
                    },
                    new BoxView
                    {
                        Margin = new Thickness(10, 0),
                        BackgroundColor = Color.LightGray,
                        HeightRequest = 1
                    },
                    new StackLayout
                    {
                        Margin = new Thickness(10, 0),
                        Orientation = StackOrientation.Horizontal,
                        Children = { insertDateLabel }
                    },
                    imagesList,
                    new StackLayout
                    {
                        Margin = new Thickness(10),
                        Orientation = StackOrientation.Horizontal,
                        Children =
                        {
                            new StackLayout
                            {
                                // The height of 25 keeps the button row low, and the button's zero
                                // padding lets its text fit in it.
                                HeightRequest = 25,
                                Orientation = StackOrientation.Horizontal,
                                Children = { detailButton }
                            },
                            priceLabel
                        }
                    }
                }
            };

            // A zero margin and corner radius make the card square and edge to edge. The ViewCell
            // wrapper is what a list item template returns.
            return new ViewCell { View = new SfCardView { Margin = new Thickness(0), CornerRadius = new Thickness(0), Content = content } };
        }
    }
}
