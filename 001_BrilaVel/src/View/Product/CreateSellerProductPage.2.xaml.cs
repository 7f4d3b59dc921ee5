using System;
using Xamarin.Forms;
using BrilaVel.ViewModel.Product;
using BrilaVel.Library;
using Syncfusion.ListView.XForms;
using System.Collections.Generic;
using WelbeTra.Dto.Shop;
using System.Linq;
using BrilaVel.Model;
using FFImageLoading.Forms;
using Syncfusion.XForms.Cards;

namespace BrilaVel.View.Product
{
    public partial class CreateSellerProductPage : ContentPage
    {
        private readonly CreateSellerProductPageViewModel vm;
        public CreateSellerProductPage()
        {
            InitializeComponent();

            vm = new CreateSellerProductPageViewModel();
            this.BindingContext = vm;

            #region////RegisterMesage

            MyMessager.Instance.Register(Mes.UploadImageCompleted, (p) =>
            {
                // The message payload must be a List<UserWantUploadImage>; any other type makes
                // this cast throw.
                List<UserWantUploadImage> lst = (List<UserWantUploadImage>)p;
                vm.ListOriginalImage = lst;
            });


            //Register Page LoadComplted
            MyMessager.Instance.Register(Mes.CreateSellerProductPageLoadCompleted, (p) =>
            {
                // Runs on every load-completed message, so the view model is rebound from
                // Statics.ProductCurrentEditor each time, including when it is null for a new
                // product.
                vm.BindProductForEdit(Statics.ProductCurrentEditor);
                if (Statics.ProductCurrentEditor != null && Statics.ProductCurrentEditor.Id != null)
                {
                    // Detaching the handler first keeps this programmatic preselection from
                    // raising SelectionChanged, which would otherwise start a barcode scan as soon
                    // as the page loads for editing.
                    LvProductBarcodeList.SelectionChanged -= LvProductBarcodeList_OnItemSelected;
                    // The Id is compared through Barcode?.Id, so a product without a barcode
                    // matches nothing and the selection is set to null.
                    var res =  vm.ListBarcodeList.Where(p => p.Id == Statics.ProductCurrentEditor.Barcode?.Id).FirstOrDefault();
                    this.LvProductBarcodeList.SelectedItem = res;
                    // Reattached only after SelectedItem is set, so later selections by the user
                    // still start a scan.
                    LvProductBarcodeList.SelectionChanged += LvProductBarcodeList_OnItemSelected;
                }

                if (Statics.ProductCurrentEditor != null && Statics.ProductCurrentEditor.Id != null)
                {
                    // Reached only for a product that has an Id; Category is read without a null
                    // check, so an edited product must carry a category.
                    LblCatName.Text = Statics.ProductCurrentEditor.Category.Name;
                }

            });

            #endregion
        }

        /// <summary>
        /// The expression body builds a new DataTemplate on every read, each one adding its own
        /// Clicked handler to the buttons it creates.
        /// </summary>
        private DataTemplate ProductImageTemplate => new DataTemplate(() =>
        {
            var image = new CachedImage
            {
                Aspect = Aspect.AspectFill,
                HeightRequest = 120,
                WidthRequest = 120
            };
            image.SetBinding(CachedImage.SourceProperty, "Source");

            var deleteButton = new ImageButton
            {
                Padding = new Thickness(6),
                BackgroundColor = Color.WhiteSmoke,
                HeightRequest = 30,
                WidthRequest = 30,
                HorizontalOptions = LayoutOptions.End,
                Source = new FontImageSource
                {
                    FontFamily = (string)Application.Current.Resources["AwesomeRegular"],
                    Glyph = "\uF2ED",
                    Color = Color.Black,
                    Size = 20
                }
            };
            deleteButton.SetBinding(Element.AutomationIdProperty, "Id");
            deleteButton.Clicked += BtnDelProductImage_OnClicked;

            var layout = new AbsoluteLayout();
            layout.Children.Add(image);
            layout.Children.Add(deleteButton);

            var card = new SfCardView
            {
                Margin = new Thickness(1),
                Padding = new Thickness(2),
                BackgroundColor = Color.WhiteSmoke,
                HasShadow = true,
                Content = layout
            };

            return new ViewCell { View = card };
        });

        private DataTemplate TextItemTemplate => new DataTemplate(() =>
        {
            var label = new Label
            {
                FontFamily = (string)Application.Current.Resources["BoldFont"],
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            // Binds to the item itself, so each item in the list is shown as its own string text.
            label.SetBinding(Label.TextProperty, ".");

            var card = new SfCardView
            {
                Padding = new Thickness(7, 0),
                BackgroundColor = Color.Black,
                CornerRadius = new Thickness(10),
                HasShadow = false,
                Content = label
            };

            return new ViewCell { View = card };
        });

        private void BtnDelProductImage_OnClicked(object sender, EventArgs e)
        {
            // The delete button's parent is the AbsoluteLayout in ProductImageTemplate, whose
            // binding context is the image item of that cell; any other parent or context makes
            // the click do nothing.
            if (((ImageButton)sender).Parent is AbsoluteLayout computedPropName)
            {
                if (computedPropName.BindingContext is UserWantUploadImage slid)
                {
                    vm.DeleteImageCommand.Execute(slid.Id);
                }
            }
        }

        private async void LvProductBarcodeList_OnItemSelected(object sender, ItemSelectionChangedEventArgs e)
        {
            await DevicePingExtensions.ScanBarcode();
        }
    }
}
