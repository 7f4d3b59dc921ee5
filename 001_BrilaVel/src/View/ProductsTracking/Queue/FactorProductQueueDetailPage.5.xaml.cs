using System.Collections.Generic;
using BrilaVel.Dto;
using BrilaVel.Model;
using BrilaVel.Services;
using Syncfusion.XForms.ComboBox;
using Syncfusion.XForms.TextInputLayout;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.ProductsTracking.Queue
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FactorProductQueueDetailPage : ContentPage
    {
        public FactorProductQueueDetailPage()
        {
            // Builds the controls declared in XAML, so it must run before any code touches them.
            InitializeComponent();

            // Runs on every construction, so each new instance reapplies the selling status bar
            // theme.
            BelnerixConfiguration.SetStatusBarThemeSelling();
        }
    }
}
