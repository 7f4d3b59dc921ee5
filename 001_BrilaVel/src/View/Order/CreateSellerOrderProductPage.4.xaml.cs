using System;
using Xamarin.Forms;
using ListView = Syncfusion.ListView.XForms.SfListView;
using BrilaVel.ViewModel.Order;
using WelbeTra.Dto.Seller;
using FFImageLoading.Forms;

namespace BrilaVel.View.Order
{
    public partial class CreateSellerOrderProductPage : ContentPage
    {
    }
}
