// Stand-in for Syncfusion SfBadgeView (Syncfusion.SfBadgeView.XForms, not served here): a ContentView that
// shows its BadgeText in a Label, so the phone stand-in prints it. BadgeSettings are only kept.
using Xamarin.Forms;

namespace Syncfusion.XForms.BadgeView
{
    public class SfBadgeView : ContentView
    {
        public static readonly BindableProperty BadgeTextProperty = BindableProperty.Create(
            nameof(BadgeText), typeof(string), typeof(SfBadgeView), null);

        public SfBadgeView()
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, new Binding(nameof(BadgeText), source: this));
            Content = label;
        }

        public string BadgeText
        {
            get => (string)GetValue(BadgeTextProperty);
            set => SetValue(BadgeTextProperty, value);
        }

        public BadgeSetting BadgeSettings { get; set; }
    }

    public class BadgeSetting
    {
        public BadgeType BadgeType { get; set; }
        public Thickness CornerRadius { get; set; }
        public FontAttributes FontAttributes { get; set; }

        [TypeConverter(typeof(FontSizeConverter))]
        public double FontSize { get; set; }

        public Thickness TextPadding { get; set; }
    }

    public enum BadgeType
    {
        Light
    }
}
