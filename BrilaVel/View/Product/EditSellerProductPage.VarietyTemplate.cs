/*
 * Builds a cell template that shows one EditProductSellerVarietyDto per row as a white, shadowed
 * card. The card holds four bold labels bound to the variety's property title, item title,
 * additions and deductions. CreateVarietyTemplate builds the cell and calls CreateVarietyLabel for
 * each label. Each label takes its font family from the application resource "BoldFont" through
 * GetBoldFont.
 */
using System.Net.Http;
using BrilaVel.Library;
using BrilaVel.Model;
using FFImageLoading;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using WelbeTra;
using WelbeTra.Dto.Seller;
using Newtonsoft.Json;
using Syncfusion.ListView.XForms;
using Syncfusion.ListView.XForms.Helpers;
using Syncfusion.SfRotator.XForms;
using Syncfusion.XForms.Cards;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace BrilaVel.View.Product
{
    public partial class EditSellerProductPage : ContentPage
    {
        private static DataTemplate CreateVarietyTemplate()
        {
            // The factory runs for each cell the template creates, so every row gets its own
            // labels and card, and the bindings resolve against that cell's binding context.
            return new DataTemplate(() =>
            {
                var content = new StackLayout
                {
                    Padding = new Thickness(5, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal
                };
                content.Children.Add(CreateVarietyLabel(LayoutOptions.Start, nameof(EditProductSellerVarietyDto.PropertyTitle), null));
                content.Children.Add(CreateVarietyLabel(LayoutOptions.EndAndExpand, nameof(EditProductSellerVarietyDto.PropertyItemTitle), null));
                // The format strings prefix the bound value: an Additions value of 5 shows as
                // "+5", and a Deductions value of 5 shows as "-5".
                content.Children.Add(CreateVarietyLabel(LayoutOptions.EndAndExpand, nameof(EditProductSellerVarietyDto.Additions), "+{0}"));
                content.Children.Add(CreateVarietyLabel(LayoutOptions.EndAndExpand, nameof(EditProductSellerVarietyDto.Deductions), "-{0}"));

                var card = new SfCardView
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(2),
                    BackgroundColor = Color.White,
                    HasShadow = true,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Content = content
                };

                // The right-to-left flow direction is inherited by the card's labels, so the
                // Start-aligned property title sits at the right edge and the others stack toward
                // the left.
                var row = new StackLayout
                {
                    FlowDirection = FlowDirection.RightToLeft,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0
                };
                row.Children.Add(card);

                return new ViewCell { View = row };
            });
        }

        private static Label CreateVarietyLabel(LayoutOptions horizontalOptions, string path, string stringFormat)
        {
            var label = new Label
            {
                Padding = new Thickness(2),
                FontFamily = GetBoldFont(),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                HorizontalOptions = horizontalOptions,
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // When stringFormat is null, the label shows the bound value's plain text.
            label.SetBinding(Label.TextProperty, new Binding(path, stringFormat: stringFormat));
            return label;
        }

        private static string GetBoldFont()
        {
            // Returns null when there is no current application, when the key is absent, or when
            // the resource is not a string; in each case the label keeps the platform's default
            // font.
            if (Application.Current != null && Application.Current.Resources.TryGetValue("BoldFont", out var font))
                return font as string;
            return null;
        }
    }
}
