using FFImageLoading;
using WelbeTra.Dto.Seller;
using System;
using Microsoft.AppCenter.Analytics;
using Rg.Plugins.Popup.Extensions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Syncfusion.SfImageEditor.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.Order
{
    public partial class EditSellerOrderProductPage : ContentPage
    {
    }
}
