/*
 * Defines a list-row template for a product variety that stacks four labels vertically: property
 * title, property item title, additions and deductions, each bound to the row's item.
 */
using Acr.UserDialogs;
using Syncfusion.XForms.BadgeView;
using Syncfusion.XForms.ImageEditor;
using Syncfusion.XForms.TabView;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing.Net.Mobile.Forms;
using WelbeTra.Dto.Product;
using WelbeTra.Dto.Seller;
using Microsoft.AppCenter.Crashes;
using Rg.Plugins.Popup.Extensions;

namespace BrilaVel.View.Product
{
    public partial class EditSellerProductPage : ContentPage
    {
        private static DataTemplate CreateVarietyItemTemplate()
        {
            // The factory lambda runs once for each cell the list creates, so every row gets its
            // own set of labels.
            return new DataTemplate(() =>
            {
                var propertyTitleLabel = new Label();
                // Bindings resolve against the cell's binding context, which is the list item;
                // nameof keeps each path in step with the property name.
                propertyTitleLabel.SetBinding(Label.TextProperty, nameof(EditProductSellerVarietyDto.PropertyTitle));

                var propertyItemTitleLabel = new Label();
                propertyItemTitleLabel.SetBinding(Label.TextProperty, nameof(EditProductSellerVarietyDto.PropertyItemTitle));

                var additionsLabel = new Label();
                additionsLabel.SetBinding(Label.TextProperty, nameof(EditProductSellerVarietyDto.Additions));

                var deductionsLabel = new Label();
                deductionsLabel.SetBinding(Label.TextProperty, nameof(EditProductSellerVarietyDto.Deductions));

                // Wrapping the stack in a ViewCell makes the template fit where a Cell is
                // expected, such as a ListView item template.
                return new ViewCell
                {
                    View = new StackLayout
                    {
                        Children =
                        {
                            propertyTitleLabel,
                            propertyItemTitleLabel,
                            additionsLabel,
                            deductionsLabel
                        }
                    }
                };
            });
        }
    }
}
