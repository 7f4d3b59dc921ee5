/*
 * Builds, in code, the list row for one property of the product being edited: a shaded card
 * holding the property title, its chosen value and a delete button, each bound to the row's item.
 * Tapping the row and pressing the delete button both go to page handlers. Each of those two
 * elements carries the row's PropertyId in AutomationId, so that value travels with the element
 * that raises the event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Cards;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BrilaVel.Library;
using BrilaVel.Model;
using FFImageLoading.Forms;
using WelbeTra.Dto.Product;
using WelbeTra.Dto.Seller;
using Syncfusion.Buttons.XForms;
using Syncfusion.XForms.TabView;
using Xamarin.Forms.Internals;
using Rg.Plugins.Popup.Services;

namespace BrilaVel.View.Product
{
    
    public partial class EditSellerProductPage : ContentPage
    {

        /// <summary>
        /// Each call returns a new ViewCell whose bindings resolve against whatever item the cell
        /// gets as its BindingContext.
        /// </summary>
        private ViewCell LoadPropertyItemTemplate()
        {
            // Right-to-left is inherited by the nested layouts, so Start puts the title at the
            // right edge and End puts the delete button at the left edge.
            var rowLayout = new StackLayout
            {
                FlowDirection = FlowDirection.RightToLeft,
                Orientation = StackOrientation.Horizontal,
                Spacing = 0
            };

            var card = new SfCardView
            {
                Margin = new Thickness(0),
                Padding = new Thickness(2),
                BackgroundColor = Color.LightGray,
                HasShadow = true,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var itemLayout = new StackLayout
            {
                Padding = new Thickness(5, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal
            };
            // AutomationId here and on the delete button holds the bound PropertyId, the only
            // per-row identifier set on either element that raises an event.
            itemLayout.SetBinding(Element.AutomationIdProperty, "PropertyId");

            var tapGesture = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            tapGesture.Tapped += TapGestureRecognizer_OnTapped;
            itemLayout.GestureRecognizers.Add(tapGesture);

            var titleLabel = new Label
            {
                Padding = new Thickness(2),
                FontFamily = (string)Application.Current.Resources["BoldFont"],
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                HorizontalOptions = LayoutOptions.Start,
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            titleLabel.SetBinding(Label.TextProperty, "PropertyTitle");
            itemLayout.Children.Add(titleLabel);

            var valueLabel = new Label
            {
                Padding = new Thickness(2),
                AutomationId = "LblItemTitleValue",
                FontFamily = (string)Application.Current.Resources["BoldFont"],
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            valueLabel.SetBinding(Label.TextProperty, "PropertyItemTitle");
            itemLayout.Children.Add(valueLabel);

            var deleteButton = new ImageButton
            {
                Padding = new Thickness(6),
                BackgroundColor = Color.LightGray,
                HorizontalOptions = LayoutOptions.End,
                Source = new FontImageSource
                {
                    FontFamily = (string)Application.Current.Resources["AwesomeRegular"],
                    Glyph = "\uF00D",
                    Color = Color.Red,
                    Size = 20
                }
            };
            deleteButton.SetBinding(Element.AutomationIdProperty, "PropertyId");
            deleteButton.Clicked += BtnDelProperty_OnClicked;
            itemLayout.Children.Add(deleteButton);

            card.Content = itemLayout;
            rowLayout.Children.Add(card);

            // The outer row layout becomes the cell's view, so its right-to-left setting covers
            // the whole card.
            return new ViewCell { View = rowLayout };
        }
    }
}
