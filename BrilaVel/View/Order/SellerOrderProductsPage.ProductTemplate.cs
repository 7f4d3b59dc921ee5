/*
 * Builds the row template, in code, for the page's list of a seller's order products, and a nested
 * template for each product's items. Each row is a ViewCell that stacks a product row (image,
 * title, description, status button), a non-scrolling list of that product's order items, and a
 * separator line. Every binding resolves against the row's BindingContext by property name: Id,
 * Image, Title, Description, StatusName and OrderProductItems. Image taps and status button clicks
 * go to the page's handlers, and the row's Id is bound to the AutomationId of both controls.
 */
using System;
using System.Linq;
using BrilaVel.ViewModel.Order;
using FFImageLoading.Forms;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Cards;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.Order
{
    public partial class SellerOrderProductsPage : ContentPage
    {
        /// <summary>
        /// DataTemplate calls this once for each row it creates, so every row gets its own controls
        /// and its own handler subscriptions. It returns object because that is the shape the
        /// DataTemplate constructor takes.
        /// </summary>
        private object LoadSellerOrderProductTemplate()
        {
            var cell = new ViewCell();
            var cellLayout = new StackLayout { Spacing = 0 };

            var productLayout = new StackLayout
            {
                Margin = new Thickness(10, 0),
                Orientation = StackOrientation.Horizontal,
                Spacing = 0
            };

            var imageCard = new SfCardView
            {
                Margin = new Thickness(0),
                HasShadow = false
            };

            var productImage = new CachedImage
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 90,
                WidthRequest = 90
            };
            // Binding Id into AutomationId puts the product's Id on the view that the tap handler
            // receives as its sender.
            productImage.SetBinding(Element.AutomationIdProperty, "Id");
            productImage.SetBinding(CachedImage.SourceProperty, "Image");
            // Tapping the picture opens the product's edit page, as tapping the row does.
            var imageTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            imageTap.Tapped += TapGestureRecognizer_OnTapped;
            productImage.GestureRecognizers.Add(imageTap);
            imageCard.Content = productImage;
            productLayout.Children.Add(imageCard);

            var detailsLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            var titleLabel = new Label
            {
                Padding = new Thickness(2, 0),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                HorizontalTextAlignment = TextAlignment.Start,
                MaxLines = 1,
                TextColor = Color.Black,
                VerticalTextAlignment = TextAlignment.Center
            };
            // A dynamic resource keeps the font in step with the page's BoldFont entry if that
            // entry changes at runtime.
            titleLabel.SetDynamicResource(Label.FontFamilyProperty, "BoldFont");
            titleLabel.SetBinding(Label.TextProperty, "Title");
            detailsLayout.Children.Add(titleLabel);

            var descriptionLabel = new Label
            {
                Padding = new Thickness(2),
                FontSize = 12,
                HorizontalTextAlignment = TextAlignment.Start
            };
            descriptionLabel.SetDynamicResource(Label.FontFamilyProperty, "BoldFont");
            descriptionLabel.SetBinding(Label.TextProperty, "Description");
            detailsLayout.Children.Add(descriptionLabel);

            var statusLayout = new StackLayout
            {
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 10,
                VerticalOptions = LayoutOptions.Center
            };

            // This white frame has an empty stack as content, so it only takes up space in the
            // status row beside the button.
            var statusFrame = new Frame
            {
                BackgroundColor = Color.White,
                CornerRadius = 0,
                HasShadow = false,
                Content = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0,
                    VerticalOptions = LayoutOptions.FillAndExpand
                }
            };
            statusLayout.Children.Add(statusFrame);

            var statusButton = new Button
            {
                Padding = new Thickness(0),
                BackgroundColor = Color.Black,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)),
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = 130
            };
            // As on the image, the product's Id rides on the button's AutomationId, so the click
            // handler's sender carries it.
            statusButton.SetBinding(Element.AutomationIdProperty, "Id");
            statusButton.Clicked += BtnChangeOrderProductStatus_OnClicked;
            statusButton.SetDynamicResource(Button.FontFamilyProperty, "BoldFont");
            // The binding is one way, and StatusName fills the {0} slot of the format string, so a
            // status name appears followed by the fixed suffix of that string.
            statusButton.SetBinding(Button.TextProperty, new Binding("StatusName", BindingMode.OneWay, stringFormat: "{0} است"));
            statusLayout.Children.Add(statusButton);

            detailsLayout.Children.Add(statusLayout);
            productLayout.Children.Add(detailsLayout);
            cellLayout.Children.Add(productLayout);

            // Scrolling is off and heights fit the content, so the nested list grows to show all
            // its items inside the outer list. Multiple selection lets several items be selected
            // at once.
            var itemsList = new SfListView
            {
                AutoFitMode = AutoFitMode.DynamicHeight,
                IsScrollingEnabled = false,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Multiple,
                ItemTemplate = new DataTemplate(LoadOrderProductItemTemplate)
            };
            // The items come from the row's OrderProductItems collection, one way, so changes in
            // that collection reach the list but nothing flows back.
            itemsList.SetBinding(SfListView.ItemsSourceProperty, new Binding("OrderProductItems", BindingMode.OneWay));
            cellLayout.Children.Add(itemsList);

            // The separator is one unit high and uses the same 10-unit side margin as the product
            // row, so it lines up with the row's content.
            var separator = new BoxView
            {
                Margin = new Thickness(10, 0),
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Color = Color.Black
            };
            cellLayout.Children.Add(separator);

            cell.View = cellLayout;
            return cell;
        }

        /// <summary>
        /// One nested item row, from the page resource LoadDataTemplate of the XAML.
        /// </summary>
        private object LoadOrderProductItemTemplate()
        {
            // Each call makes new views from the XAML template. The cast throws if the
            // LoadDataTemplate resource is not a DataTemplate.
            return ((DataTemplate)Resources["LoadDataTemplate"]).CreateContent();
        }

        private void SLVProduct_OnTap(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
        }
    }
}
