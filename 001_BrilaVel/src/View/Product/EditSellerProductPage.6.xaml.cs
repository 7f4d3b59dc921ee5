using System;
using System.Collections.Generic;
using System.Linq;
using BrilaVel.View.Uploader;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Cards;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BrilaVel.Library;
using BrilaVel.Model;
using BrilaVel.Model.Product;
using BrilaVel.MyControls.Model;
using BrilaVel.MyControls.ModelView;
using FFImageLoading.Forms;
using WelbeTra.Dto.Price;
using WelbeTra.Dto.Product;
using WelbeTra.Dto.Seller;
using WelbeTra.Dto.Tag;
using Syncfusion.Buttons.XForms;
using Syncfusion.SfTabView.XForms;
using Xamarin.Forms.Internals;
using Rg.Plugins.Popup.Services;

namespace BrilaVel.View.Product
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    
    public partial class EditSellerProductPage : ContentPage
    {

        public EditSellerProductPage()
        {
            InitializeComponent();
            GetInitData();
        }

     
        public async void BtnAddProperty_OnClicked(object sender, EventArgs e)
        {
                // Throws InvalidCastException when no row is selected, because unboxing a null
                // SelectedItem into KeyValuePair<int, string> fails; the selection must exist
                // before this handler runs.
                var param = (KeyValuePair<int, string>)LstSpecifications.SelectedItem;
                var sellerProductProperties = new List<SellerProductPropertyDto>();

                // The stored value is read from LblPropertyTitle, while the box cleared just below
                // is TxtPropertyTitle, so clearing the input does not change what was saved here.
                sellerProductProperties.Add(new SellerProductPropertyDto
                {
                    PropertyFeatureId = param.Key,
                    GenaricPropertyValue = LblPropertyTitle.Text,
                    ModifierId = MainSetting.User.NameFamily,
                });
                TxtPropertyTitle.Text = "";
                IsItemVisibleByIndex = LstSpecifications.SelectedIndex;

            // Entries are only appended, so picking the same specification twice adds a second
            // entry with the same PropertyFeatureId.
            MinusPropertyList.AddRange(sellerProductProperties);
          
        }

        public async void BtnDelProperty_OnClicked_(object sender, EventArgs e)
        {
            var btn = (ImageButton)sender;
            // AutomationId holds the bound PropertyId as text; int.Parse throws FormatException if
            // it is empty or not numeric.
            var productid = int.Parse(btn.AutomationId);
            // Only the first entry with a matching PropertyFeatureId is removed, so one click
            // deletes one of any duplicates. With no match, FirstOrDefault returns null and Remove
            // returns false, leaving the list unchanged.
            var itemtodelete = MinusPropertyList.FirstOrDefault(p => p.PropertyFeatureId == productid);
            MinusPropertyList.Remove(itemtodelete);
        }
       
        public void BtnDelProperty_OnClicked(object sender, EventArgs e)
        {
            var btn = (ImageButton)sender;
            var Id = int.Parse(btn.AutomationId);
            var itemtodelete = MinusPropertyList.FirstOrDefault(p => p.PropertyFeatureId == Id);
            MinusPropertyList.Remove(itemtodelete);
        }

        /// <summary>
        /// Each row is a right-to-left horizontal layout holding one card. In that direction the
        /// title sits at the start on the right, and the value and delete button are pushed toward
        /// the left.
        /// </summary>
        private ViewCell LoadPropertyItemTemplate()
        {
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
            // The row and its delete button both bind AutomationId to PropertyId, so the tap and
            // click handlers can recover the entry's id from the sender.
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
            // The delete button is wired to BtnDelProperty_OnClicked. BtnDelProperty_OnClicked_
            // does the same removal but is not attached by this template.
            deleteButton.Clicked += BtnDelProperty_OnClicked;
            itemLayout.Children.Add(deleteButton);

            card.Content = itemLayout;
            rowLayout.Children.Add(card);

            return new ViewCell { View = rowLayout };
        }
    }
}
