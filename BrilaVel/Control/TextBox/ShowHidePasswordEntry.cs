using Xamarin.Forms;

namespace BrilaVel.Control.TextBox
{
    /// <summary>
    /// An entry whose platform renderer shows an eye button that shows or hides the password, when
    /// IsShowHidePassButton is set.
    /// </summary>
    public class ShowHidePasswordEntry : Entry
    {
        public static readonly BindableProperty IsShowHidePassButtonProperty =
            BindableProperty.Create(nameof(IsShowHidePassButton), typeof(bool), typeof(ShowHidePasswordEntry), false);

        public bool IsShowHidePassButton
        {
            get => (bool)GetValue(IsShowHidePassButtonProperty);
            set => SetValue(IsShowHidePassButtonProperty, value);
        }
    }
}
