/*
 * Shows a single image: the constructor makes the given URL string the XAML's binding context, and
 * the back button pops this page.
 */
using BrilaVel.Library;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewImagePage : ContentPage
    {
        public ViewImagePage(string imageUrl)
        {            
            InitializeComponent();

            // The raw string itself is the binding context, not a view model.
            BindingContext = imageUrl;
        }

        private void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
            AppUtility.PopPage(this);
        }
    }
}
