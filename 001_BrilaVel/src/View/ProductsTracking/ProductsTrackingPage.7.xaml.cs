using BrilaVel.Api;
using BrilaVel.View.Components;
using BrilaVel.ViewModel.FactorProductPreparation;
using FFImageLoading.Forms;
using WelbeTra.Dto.Seller;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ViewGear.Attributes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.ProductsTracking
{
    [QueueInfo(Title = "پیگیری سفارشات", SubTitle = " سفارشات", Instruction = "با این بخش میتوانید نسبت به تغییر وضعیت سفارشات خود اقدام نمائید تا روند فعال شدن آن نزد دیگر کاربران سریعتر شود و در صورت داشتن موجودی همچنان فروش داشته باشید و در صورت نداشتن موجودی و زمان بیشتر از موعد مقرر ارسال فقط شما قادر به مشاهده سفارش خود خواهید بود.", IconSource = "update.png")]
    public partial class ProductsTrackingPage : ContentPage
    {
        List<FactorProductPreparationDto> listOrderProduct;
        ProductTrackingShopViewModel factorProductVM;
        public ProductsTrackingPage()
        {
            InitializeComponent();
            factorProductVM = new ProductTrackingShopViewModel();
            BindingContext = factorProductVM;
            lstCodes.ItemTemplate = new DataTemplate(() =>
            {

                CachedImage image = new CachedImage()
                {
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 100,
                    WidthRequest = 100,
                    LoadingPlaceholder = "noImage.png"
                };
                // Binds to the item itself, so each entry in the list is an image source rather
                // than an object with properties.
                image.SetBinding(CachedImage.SourceProperty, ".");

                StackLayout stack = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0,
                    Children =
                                {
                                    image,
                                    new BoxView{BackgroundColor=Color.LightGray, WidthRequest=1}
                                }
                };
                ViewCell viewCell = new ViewCell { View = stack };
                // Gives each cell its own name scope so named elements in one cell don't clash
                // with those in the others.
                NameScope.SetNameScope(viewCell, new NameScope());

                return viewCell;
            });
        }



        protected override void OnAppearing()
        {
            // Reloads the list every time the page appears, so changes made in the detail popup
            // show on return.
            factorProductVM.GetList();
        }

        public static async Task<EditFactorProductPreparationDto> ShowDetailAsync(FactorProductPreparationDto dto,ContentPage p)
        {
            DetailFactorProductPreparationPage t= new DetailFactorProductPreparationPage(dto);
           await p.Navigation.PushPopupAsync(t);
           // Waits until the popup is dismissed; without this the reload would run before the user
           // has made any change.
           await t.PopupClosedTask;
           // Reloads the order from the data source after the popup closes, so the caller receives
           // the stored state rather than the edited copy held by the popup.
           var ft= await FactorProductPreparationRemoteDataSource.Instance().GetByFactorProductIdAsync(t.editFactor.FactorProductId,RequestDirection.Both);

           return ft;
          
            
        }

        protected override void OnDisappearing()
        {
        }

        async void OnFilterClicked(System.Object sender, System.EventArgs e)
        {
            filterFactorProductPrepartionPopupComponent.Show();
        }

        private void Button_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (txtSearch.Text.Trim().StartsWith("BI") || txtSearch.Text.Trim().StartsWith("FR"))
                {
                    // For codes starting with "BI" or "FR", only the part from the seventh
                    // character on is matched, so a prefixed code shorter than six characters
                    // throws from Substring and the empty catch swallows it, leaving the search
                    // without effect.
                    listOrderProduct.ToObservableCollection().Filter((FactorProductPreparationDto b) => b.FactorProductCode.Contains("" + txtSearch.Text.Trim().Substring(6)));
                }
                else
                {
                    listOrderProduct.ToObservableCollection().Filter((FactorProductPreparationDto b) => b.FactorProductCode.Contains("" + txtSearch.Text.Trim()));
                }
            }
            catch
            {
            }
        }

        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
        }
    }
}
