/*
 * Shows a title, an image label and a value, with each property reading or writing one label from
 * the XAML directly, so the control keeps no state of its own.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.MyControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyProductProperty : ContentView
    {
        public MyProductProperty()
        {
            // This must run before any property is used, because every property reads or writes a
            // label that InitializeComponent creates.
            InitializeComponent();
        }

        public string Title
        {
            get => LblTitle.Text;
            set => LblTitle.Text = value;
        }

        public bool TitleIsVisible
        {
            get => LblTitle.IsVisible;
            set => LblTitle.IsVisible = value;
        }

        /// <summary>
        /// Image is text, not an image source: it sets LblImage.Text, and ImageColor and ImageSize
        /// style it.
        /// </summary>
        public string Image
        {
            get => LblImage.Text;
            set => LblImage.Text = value;
        }

        public Color ImageColor
        {
            get => LblImage.TextColor;
            set => LblImage.TextColor = value;
        }

        public double ImageSize
        {
            get => LblImage.FontSize;
            set => LblImage.FontSize = value;
        }

        public string PropertyVal
        {
            get => LblValue.Text;
            set => LblValue.Text = value;
        }

        public Color PropertyValColor
        {
            get => LblValue.TextColor;
            set => LblValue.TextColor = value;
        }

        public double PropertyValSize
        {
            get => LblValue.FontSize;
            set => LblValue.FontSize = value;
        }


    }
}
