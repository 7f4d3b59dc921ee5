/*
 * Supplies the parts of OrdersTrackingPage that InitializeComponent calls on: the named tabs and
 * lists as fields, loaders that turn a template built by the page into content, and small holder
 * classes whose LoadDataTemplate calls back into the page through their root field. The
 * on-delivery card is built here from FactorCard with a cached image per entry. The queue,
 * preparation, final-sale and canceled cards come from the page's other builders.
 */
using FFImageLoading.Forms;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;

namespace BrilaVel.View.OrdersTracking
{
    /// <summary>
    /// The named elements and item templates that InitializeComponent asks for: each template
    /// holder forwards to a card builder of this page; the on-delivery card is built here.
    /// </summary>
    public partial class OrdersTrackingPage
    {
        private SfTabItem TabItemConfirmation;
        private SfTabItem TabItemPreparation;
        private SfTabItem TabItemOnDelivery;
        private SfTabItem TabItemFinalSale;
        private SfTabItem TabItemCanceled;
        private SfListView LvQueue;
        private SfListView LvPreparation;
        private SfListView LvOnDelivery;
        private SfListView LvFinalSale;
        private SfListView LvCanceled;

        /// <summary>
        /// Holds the canceled cards' image template, which LoadDataTemplate assigns to it.
        /// </summary>
        private readonly SfListView LstCanceledOrders = new SfListView();

        /// <summary>
        /// Each call runs the factory again and creates new content, so every image cell gets its
        /// own view.
        /// </summary>
        private object LoadOrderImageTemplate() => CreateOrderImageTemplate().CreateContent();

        private object LoadFinalSaleImageTemplate() => CreateFinalSaleImageTemplate().CreateContent();

        private object LoadCanceledOrderImageTemplate()
        {
            // The template is built on first use and kept on LstCanceledOrders, so later calls
            // only create content from it.
            if (LstCanceledOrders.ItemTemplate == null)
                LoadDataTemplate();
            return LstCanceledOrders.ItemTemplate.CreateContent();
        }

        /// <summary>
        /// The on-delivery card of OrdersTrackingPage.xaml: the image strip selects nothing and shows
        /// 60 by 60 images.
        /// </summary>
        private object LoadOnDeliveryTemplate()
        {
            // Aspect.Fill stretches each picture to the box without keeping its proportions, and
            // the 5,2 margin spaces the pictures along the strip.
            return FactorCard.Create(GetBoldFont(), Syncfusion.ListView.XForms.SelectionMode.None, new DataTemplate(() =>
            {
                var image = new CachedImage { Margin = new Thickness(5, 2), Aspect = Aspect.Fill, HeightRequest = 60, WidthRequest = 60 };
                // The path "." binds the whole list entry, so each element of ImagesList is itself
                // the image source.
                image.SetBinding(CachedImage.SourceProperty, ".");
                return image;
            }), BtnOnDeliveryDetail_OnClicked);
        }

        /// <summary>
        /// A holder only calls into the page held in root, so root must be set before
        /// LoadDataTemplate runs. The queue holder goes to LoadOrderQueueItemTemplate.
        /// </summary>
        private class QueueItemTemplate
        {
            internal object[] parentValues;
            internal OrdersTrackingPage root;

            internal object LoadDataTemplate() => root.LoadOrderQueueItemTemplate();
        }

        /// <summary>
        /// The preparation holder calls LoadOrderTemplate.
        /// </summary>
        private class PreparationItemTemplate
        {
            internal object[] parentValues;
            internal OrdersTrackingPage root;

            internal object LoadDataTemplate() => root.LoadOrderTemplate();
        }

        /// <summary>
        /// This holder reaches LoadOnDeliveryTemplate, the FactorCard-based builder above.
        /// </summary>
        private class OnDeliveryItemTemplate
        {
            internal object[] parentValues;
            internal OrdersTrackingPage root;

            internal object LoadDataTemplate() => root.LoadOnDeliveryTemplate();
        }

        private class FinalSaleItemTemplate
        {
            internal object[] parentValues;
            internal OrdersTrackingPage root;

            internal object LoadDataTemplate() => root.LoadFinalSaleTemplate();
        }

        /// <summary>
        /// Canceled cards come from LoadCanceledOrderTemplate, which is not
        /// LoadCanceledOrderImageTemplate; that one builds the images inside each card.
        /// </summary>
        private class CanceledItemTemplate
        {
            internal object[] parentValues;
            internal OrdersTrackingPage root;

            internal object LoadDataTemplate() => root.LoadCanceledOrderTemplate();
        }
    }
}
