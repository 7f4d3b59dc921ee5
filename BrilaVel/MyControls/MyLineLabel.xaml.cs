/*
 * Shows a label above or beside a line, built from the XAML children Label1 and BoxView1. Title
 * text and font size are bindable properties whose change callbacks copy each new value into
 * Label1. The colour and line-height properties are plain wrappers that read and write the child
 * views directly, so they cannot be binding targets.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.MyControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyLineLabel : ContentView
    {
        /// <summary>
        /// The empty-string default is never pushed to Label1, because change callbacks do not run
        /// for the default; the callback turns a null assignment into empty text.
        /// </summary>
        public static readonly BindableProperty TitleTextProperty = BindableProperty.Create(nameof(TitleText), typeof(string), typeof(MyLineLabel), "", propertyChanged: TitleTextPropertyChanged);

        public string TitleText
        {
            get
            {
                return GetValue(TitleTextProperty)?.ToString();
            }
            set
            {
                SetValue(TitleTextProperty, value);
            }
        }

        static void TitleTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((MyLineLabel)bindable).Label1.Text = (string)newValue ?? "";
        }


        /// <summary>
        /// The default is cast to double because BindableProperty.Create rejects a default whose
        /// type differs from the declared one.
        /// </summary>
        public static readonly BindableProperty TitleFontSizeProperty = BindableProperty.Create(nameof(TitleFontSize), typeof(double), typeof(MyLineLabel), (double)16, propertyChanged: TitleFontSizePropertyChanged);

        public double TitleFontSize
        {
            get
            {
                return Convert.ToDouble(GetValue(TitleFontSizeProperty));
            }
            set
            {
                SetValue(TitleFontSizeProperty, value);
            }
        }

        /// <summary>
        /// As with the title, the default 16 reaches Label1 only after an explicit set.
        /// </summary>
        static void TitleFontSizePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((MyLineLabel)bindable).Label1.FontSize = Convert.ToDouble(newValue);
        }


        public Color TitleColor
        {
            get
            {
                return Label1.TextColor;
            }
            set
            {
                Label1.TextColor = value;
            }
        }


        public Color TitleBackgroundColor
        {
            get
            {
                return Label1.BackgroundColor;
            }
            set
            {
                Label1.BackgroundColor = value;
            }
        }


        public Color LineColor
        {
            get
            {
                return BoxView1.BackgroundColor;
            }
            set
            {
                BoxView1.BackgroundColor = value;
            }
        }



        /// <summary>
        /// Sets only the requested height of the line, which layout may override.
        /// </summary>
        public double LineHeight
        {
            get
            {
                return BoxView1.HeightRequest;
            }
            set
            {
                BoxView1.HeightRequest = value;
            }
        }


        /// <summary>
        /// Creates Label1 and BoxView1, which every property here depends on.
        /// </summary>
        public MyLineLabel()
        {
            InitializeComponent();
        }
    }
}
