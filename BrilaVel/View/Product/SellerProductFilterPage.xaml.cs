/*
 * Lets a seller edit a product search filter: the constructor binds the page to the object that
 * AppUtility.SerializeDeserialize returns for the given filter, the clear and commit buttons raise
 * CommitFilter before popping the page, and the back button only pops it.
 */
using WelbeTra.Dto.Seller;
using System;
using BrilaVel.Library;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.Product
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SellerProductFilterPage : ContentPage
    {
        /// <summary>
        /// Raised with an empty filter on clear or the bound filter on commit, never on back.
        /// </summary>
        public event EventHandler<ProductSearchForSellerDto> CommitFilter;

        public SellerProductFilterPage(ProductSearchForSellerDto productSearchForSellerDto)
        {
            InitializeComponent();

            var filterObj =AppUtility.SerializeDeserialize<ProductSearchForSellerDto>(productSearchForSellerDto);

            BindingContext = filterObj;
        }

        private void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
            AppUtility.PopPage(this);
        }

        private void BtnDelFilter_OnClicked(object sender, EventArgs e)
        {
            var emptyFilter = new ProductSearchForSellerDto();

            CommitFilter?.Invoke(this, emptyFilter);

            AppUtility.PopPage(this);
        }

        private void BtnCommitFilter_OnClicked(object sender, EventArgs e)
        {
            // This is the object bound in the constructor, so it carries any edits made through
            // the page's bindings.
            var filter = (ProductSearchForSellerDto)BindingContext;

            CommitFilter?.Invoke(this, filter);

            AppUtility.PopPage(this);

        }
    }
}
