/*
 * Adds a parameterless constructor that only builds the page from its XAML markup.
 */
using BrilaVel.Library;
using WelbeTra.Dto.Seller;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.Product
{
    public partial class EditSellerProductPage : ContentPage
    {
        public EditSellerProductPage()
        {
            // Creates the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
