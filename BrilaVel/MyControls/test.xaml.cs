/*
 * A Xamarin.Forms content view whose layout is declared in compiled XAML.
 */
using System.Xml.Serialization;
using Syncfusion.XForms.BadgeView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.MyControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class test : ContentView
    {
        public test()
        {
            // Loads the children declared in XAML; without this call the view shows nothing.
            InitializeComponent();
        }
    }
}
