/*
 * Builds the page in code: a 50-unit header with chat, toggle, title and close buttons, a 1-unit
 * separator, then a body whose star row holds a card of summary labels over the item list and
 * whose auto row holds the commit button.
 */
using BrilaVel.Library;
using FFImageLoading.Forms;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Cards;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BrilaVel;
using System.Collections.Generic;

namespace BrilaVel.View.ProductsTracking.Queue
{ 
	public partial class FactorProductQueueDetailPage : ContentPage
{
        private ImageButton BtnToggle;
        private Label LblFactorId;
        private Label LblPakageDesc;
        private Label LblSumPrice;
        /// <summary>
        /// Allows multiple selection, and each row's height is fitted to its template's content.
        /// </summary>
        private SfListView LvFactorDetailList;
        private Button BtnCommit;

        /// <summary>
        /// Builds the page in code. Handlers and LoadProductTemplate are defined elsewhere in this
        /// partial class; the list's ItemsSource binds to FactorProductQueueDetailCollection on the
        /// BindingContext.
        /// </summary>
        private void InitializeComponent()
        {
            var awesomeRegular = (string)Application.Current.Resources["AwesomeRegular"];
            var boldFont = (string)Application.Current.Resources["BoldFont"];

            FlowDirection = FlowDirection.RightToLeft;
            NavigationPage.SetHasNavigationBar(this, false);

            var mainGrid = new Grid { RowSpacing = 0 };
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            mainGrid.RowDefinitions.Add(new RowDefinition());

            // header bar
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
                Source = new FontImageSource { FontFamily = awesomeRegular, Glyph = "\uF590", Color = Color.Black, Size = 20 }
            };
            btnSupportChat.Clicked += BtnSupportChat_OnClicked;
            header.Children.Add(btnSupportChat);

            BtnToggle = new ImageButton
            {
                Margin = new Thickness(0),
                Padding = new Thickness(6),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Start,
                Source = new FontImageSource { FontFamily = awesomeRegular, Glyph = "\uF204", Color = Color.Black, Size = 20 }
            };
            BtnToggle.Clicked += BtnToggleAll_OnClicked;
            header.Children.Add(BtnToggle);

            header.Children.Add(new Label
            {
                FontFamily = boldFont,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = "تامین محصولات",
                TextColor = Color.Black,
                VerticalTextAlignment = TextAlignment.Center
            });

            var btnPageBack = new ImageButton
            {
                Padding = new Thickness(6),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.End,
                Source = new FontImageSource { FontFamily = awesomeRegular, Glyph = "\uF00D", Color = Color.Black, Size = 20 }
            };
            btnPageBack.Clicked += BtnPageBack_OnClicked;
            header.Children.Add(btnPageBack);

            mainGrid.Children.Add(header);

            var separator = new BoxView { BackgroundColor = Color.LightGray };
            Grid.SetRow(separator, 1);
            mainGrid.Children.Add(separator);

            // body
            var bodyGrid = new Grid();
            Grid.SetRow(bodyGrid, 2);
            bodyGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            bodyGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var cardHolder = new StackLayout { Spacing = 0 };
            var card = new SfCardView
            {
                Margin = new Thickness(0, 0),
                CornerRadius = new Thickness(0)
            };
            var cardContent = new StackLayout { BackgroundColor = Color.White, Spacing = 0 };

            var factorInfo = new StackLayout
            {
                Margin = new Thickness(5, 5),
                Orientation = StackOrientation.Horizontal
            };

            LblFactorId = new Label
            {
                FontFamily = boldFont,
                Text = " مرسوله 21444",
                TextColor = Color.Black
            };
            factorInfo.Children.Add(LblFactorId);

            LblPakageDesc = new Label
            {
                FontFamily = boldFont,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "(6 کالا)",
                TextColor = Color.Black
            };
            factorInfo.Children.Add(LblPakageDesc);

            LblSumPrice = new Label
            {
                FontFamily = boldFont,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Text = "100,000,000 تومان",
                TextColor = Color.Red
            };
            factorInfo.Children.Add(LblSumPrice);

            cardContent.Children.Add(factorInfo);
            cardContent.Children.Add(new BoxView { BackgroundColor = Color.LightGray, HeightRequest = 1 });

            LvFactorDetailList = new SfListView
            {
                AutoFitMode = Syncfusion.ListView.XForms.AutoFitMode.Height,
                FlowDirection = FlowDirection.RightToLeft,
                IsScrollBarVisible = false,
                ItemSpacing = new Thickness(0),
                Orientation = Syncfusion.ListView.XForms.Orientation.Vertical,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Multiple,
                ItemTemplate = new DataTemplate(LoadProductTemplate)
            };
            LvFactorDetailList.SetBinding(SfListView.ItemsSourceProperty, "FactorProductQueueDetailCollection");
            cardContent.Children.Add(LvFactorDetailList);

            card.Content = cardContent;
            cardHolder.Children.Add(card);
            bodyGrid.Children.Add(cardHolder);

            var footer = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0
            };
            Grid.SetRow(footer, 1);

            BtnCommit = new Button
            {
                BackgroundColor = Color.Black,
                CornerRadius = 0,
                FontFamily = boldFont,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Button)),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "ثبت",
                TextColor = Color.White
            };
            BtnCommit.Clicked += BtnCommit_OnClicked;
            footer.Children.Add(BtnCommit);

            bodyGrid.Children.Add(footer);
            mainGrid.Children.Add(bodyGrid);

            Content = mainGrid;
        }
    }
}
