/*
 * Gives the page a parameterless constructor that only builds the layout from its markup.
 */
using System.Collections.Generic;
using BrilaVel.Model;
using Syncfusion.XForms.ComboBox;
using Syncfusion.XForms.TextInputLayout;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.ProductsTracking.Queue
{
    public partial class FactorProductQueueDetailPage : ContentPage
    {
        public FactorProductQueueDetailPage()
        {
            // Named controls from the markup stay unassigned until this call runs.
            InitializeComponent();
        }
    }
}
