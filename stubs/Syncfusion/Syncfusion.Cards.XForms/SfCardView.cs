// Stand-in for Syncfusion SfCardView (Syncfusion.Cards.XForms, not served here): a ContentView whose content
// and BindingContext flow as in any ContentView. The card look (corners, shadow) is only kept.
using Xamarin.Forms;

namespace Syncfusion.XForms.Cards
{
    public class SfCardView : ContentView
    {
        public static readonly BindableProperty HasShadowProperty = BindableProperty.Create(
            nameof(HasShadow), typeof(bool), typeof(SfCardView), true);

        public bool HasShadow
        {
            get => (bool)GetValue(HasShadowProperty);
            set => SetValue(HasShadowProperty, value);
        }

        public Thickness CornerRadius { get; set; }
        public Color ShadowColor { get; set; }
    }
}
