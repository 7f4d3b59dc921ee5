// Stand-in for Syncfusion SfCheckBox (Syncfusion.Buttons.XForms, not served here). The check box
// holds a two-way, three-state IsChecked and shows its Text in a Label; the phone stand-in taps it with Toggle().
// Colours and fonts are only kept.
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    public class SfCheckBox : ContentView
    {
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(
            nameof(IsChecked), typeof(bool?), typeof(SfCheckBox), false, BindingMode.TwoWay);

        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text), typeof(string), typeof(SfCheckBox), null);

        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(
            nameof(TextColor), typeof(Color), typeof(SfCheckBox), Color.Default);

        public static readonly BindableProperty CheckedColorProperty = BindableProperty.Create(
            nameof(CheckedColor), typeof(Color), typeof(SfCheckBox), Color.Default);

        public SfCheckBox()
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            Content = label;
        }

        public bool? IsChecked
        {
            get => (bool?)GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        public bool IsThreeState { get; set; }
        public string FontFamily { get; set; }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public Color CheckedColor
        {
            get => (Color)GetValue(CheckedColorProperty);
            set => SetValue(CheckedColorProperty, value);
        }

        /// <summary>A tap: unchecked → checked → indeterminate (when IsThreeState) → unchecked.</summary>
        public void Toggle()
        {
            if (IsChecked == false)
                IsChecked = true;
            else if (IsChecked == true && IsThreeState)
                IsChecked = null;
            else
                IsChecked = false;
        }
    }
}
