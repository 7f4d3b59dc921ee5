using BrilaVel.Interface;
using BrilaVel.View;
using BrilaVel.WebServices;
using Refit;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        /// <summary>
        /// The seller service's base address; this machine unless the phone or a test points it elsewhere.
        /// </summary>
        public static string ServiceUrl { get; set; } = "http://localhost:5080/";

        public static ServiceManager ServiceManager { get; private set; }

        public App()
        {
            InitializeComponent();

            ServiceManager = new ServiceManager(RestService.For<ISellerService>(ServiceUrl));

            MainPage = new NavigationPage(new LoginPage());
        }
    }
}
