using BrilaVel.Library;
using BrilaVel.Model;
using BrilaVel.MyControls;
using BrilaVel.ViewModel.Products;
using FFImageLoading.Forms;
using WelbeTra.Dto.Compare;
using WelbeTra.Dto.Seller;
using Syncfusion.ListView.XForms;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.Product
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateSellerProductPage : ContentPage
    {
        public CreateSellerProductPage()
        {
            _CreateSellerProductVm = new CreateSellerProductVm(this);
            BindingContext = _CreateSellerProductVm;
            InitializeComponent();
        }

        private void ListImageLoaded(object sender, Syncfusion.ListView.XForms.ListViewItemEventArgs e)
        {
            if (e.ItemData is WelbeTra.Dto.Seller.CreateProductSellerVarietyDto data)
            {
                var Image = e.CellTemplate.LogicalChildren.FirstOrDefault(p => p is CachedImage);
                if (Image is CachedImage cachedImage)
                {
                    cachedImage.Source = _CreateSellerProductVm.ImagePath + data.ImageName;
                }
            }
        }
    }
}
