/*
 * Builds in code the list cell for one account ledger entry. The cell's vertical stack holds a
 * two-column grid with row and date, a single-line description, and a two-column grid with amount
 * and balance. Each label binds by property name to an AccKardexItemDto field. No source is given,
 * so the bindings read whatever item the list sets as the cell's binding context. Fonts come from
 * the "NormalFont" dynamic resource, so they follow changes to that resource at runtime.
 */
using BrilaVel.ViewModel.SellerAcc;

using WelbeTra.Dto.Seller;

using Syncfusion.ListView.XForms;


using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.SellerAcc
{
    public partial class SellerAccPage : ContentPage
    {
        private sealed partial class KardexItemTemplate
        {
            /// <summary>
            /// Each call builds a fresh cell and view tree and caches nothing, so cells never share
            /// label instances. The cell is returned typed as object.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var cell = new ViewCell();

                // The one-unit spacing separates the three stacked rows, and FillAndExpand
                // stretches the stack across the cell's width.
                var layout = new StackLayout
                {
                    Spacing = 1d,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };

                var headerGrid = new Grid { ColumnSpacing = 1d };
                // Both columns weigh 2 star, so they split the width evenly; a 301-unit grid with
                // 1-unit column spacing gives each column 150. The single row is fixed at 30 units
                // high.
                headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });

                // The right margin of 25 here and the date label's left margin of 25 leave a
                // 50-unit gutter between the two halves.
                var rowLabel = new Label
                {
                    MaxLines = 1,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    TextColor = Color.Black,
                    Padding = new Thickness(2d),
                    Margin = new Thickness(0d, 0d, 25d, 0d),
                    BackgroundColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // The binding path comes from nameof, so renaming the DTO property keeps the path
                // in step.
                rowLabel.SetBinding(Label.TextProperty, new Binding(nameof(AccKardexItemDto.Row)));
                rowLabel.SetDynamicResource(Label.FontFamilyProperty, "NormalFont");
                headerGrid.Children.Add(rowLabel);

                var dateLabel = new Label
                {
                    MaxLines = 1,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    TextColor = Color.Black,
                    Padding = new Thickness(2d),
                    Margin = new Thickness(25d, 0d, 0d, 0d),
                    BackgroundColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // Without this call the label would stay in column 0 on top of the row label.
                Grid.SetColumn(dateLabel, 1);
                dateLabel.SetBinding(Label.TextProperty, new Binding(nameof(AccKardexItemDto.Date)));
                dateLabel.SetDynamicResource(Label.FontFamilyProperty, "NormalFont");
                headerGrid.Children.Add(dateLabel);

                layout.Children.Add(headerGrid);

                // The height request of 30 matches the 30-unit grid rows above and below, and
                // MaxLines 1 cuts off long descriptions.
                var descriptionLabel = new Label
                {
                    MaxLines = 1,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    TextColor = Color.Black,
                    Padding = new Thickness(2d),
                    Margin = new Thickness(25d, 0d, 25d, 0d),
                    BackgroundColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 30d
                };
                descriptionLabel.SetBinding(Label.TextProperty, new Binding(nameof(AccKardexItemDto.DescriptionFull)));
                descriptionLabel.SetDynamicResource(Label.FontFamilyProperty, "NormalFont");
                layout.Children.Add(descriptionLabel);

                var amountGrid = new Grid { ColumnSpacing = 1d };
                amountGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                amountGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                amountGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });

                var amountLabel = new Label
                {
                    MaxLines = 1,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    FlowDirection = FlowDirection.LeftToRight,
                    Padding = new Thickness(2d),
                    Margin = new Thickness(0d, 0d, 25d, 0d),
                    BackgroundColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // "{0:N0}" shows the amount with group separators and no decimals. Under a culture
                // that uses commas, 1234567.8 shows as 1,234,568.
                amountLabel.SetBinding(Label.TextProperty, new Binding(nameof(AccKardexItemDto.BedBes), stringFormat: "{0:N0}"));
                // The colour comes from the item's ColorHex value, so each entry can show its
                // amount in its own colour.
                amountLabel.SetBinding(Label.TextColorProperty, new Binding(nameof(AccKardexItemDto.ColorHex)));
                amountLabel.SetDynamicResource(Label.FontFamilyProperty, "NormalFont");
                amountGrid.Children.Add(amountLabel);

                var balanceLabel = new Label
                {
                    MaxLines = 1,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    FlowDirection = FlowDirection.LeftToRight,
                    TextColor = Color.Black,
                    Padding = new Thickness(2d),
                    Margin = new Thickness(25d, 0d, 0d, 0d),
                    BackgroundColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetColumn(balanceLabel, 1);
                // The balance uses the same N0 format as the amount, but its text colour stays
                // fixed at black.
                balanceLabel.SetBinding(Label.TextProperty, new Binding(nameof(AccKardexItemDto.Balance), stringFormat: "{0:N0}"));
                balanceLabel.SetDynamicResource(Label.FontFamilyProperty, "NormalFont");
                amountGrid.Children.Add(balanceLabel);

                layout.Children.Add(amountGrid);

                // The finished stack becomes the cell's content only after all three rows have
                // been added to it.
                cell.View = layout;
                return cell;
            }
        }
    }
}
