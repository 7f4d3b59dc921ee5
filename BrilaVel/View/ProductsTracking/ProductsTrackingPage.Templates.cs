using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace BrilaVel.View.ProductsTracking
{
    /// <summary>
    /// The item templates that InitializeComponent and the card builders ask for: each forwards to
    /// a builder of this page; the preparation and on-delivery cards are the shared factor card.
    /// </summary>
    public partial class ProductsTrackingPage
    {
        private object LoadQueueItemTemplate() => CreateQueueItemTemplate().CreateContent();

        private object LoadPreparationItemTemplate() => FactorCard.Create(GetBoldFont(), Syncfusion.ListView.XForms.SelectionMode.Multiple, CreateProductImageTemplate(), BtnPreparationDetail_OnClicked);

        private object LoadOnDeliveryItemTemplate() => FactorCard.Create(GetBoldFont(), Syncfusion.ListView.XForms.SelectionMode.Multiple, CreateProductImageTemplate(), BtnOnDeliveryDetail_OnClicked);

        private object LoadFinalSaleItemTemplate() => CreateFinalSaleItemTemplate().CreateContent();

        private object LoadFinalSaleImageCell() => CreateProductImageTemplate().CreateContent();

        private object LoadCanceledImageTemplate() => CreateProductImageTemplate().CreateContent();
    }
}
