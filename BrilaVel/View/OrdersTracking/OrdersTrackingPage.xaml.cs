/*
 * Shows a seller's orders in five tabs (confirmation queue, preparation, on delivery, final sale
 * and canceled), with one list view per tab. Each tab's list gets a newly created view model as
 * its BindingContext when that tab is selected, and the queue list also gets one whenever the page
 * appears. Each detail button handler reads that BindingContext back, finds the order whose Id
 * matches the number taken from the tapped button, and pushes the matching detail page. A detail
 * handler therefore only finds data once its tab's refresh method has bound a model.
 */
using System;
using System.Linq;
using BrilaVel.Library;
using BrilaVel.View.OrdersTracking.Canceled;
using BrilaVel.View.OrdersTracking.FinalSale;
using BrilaVel.View.OrdersTracking.OnDelivery;
using BrilaVel.View.OrdersTracking.Preparation;
using BrilaVel.View.OrdersTracking.Queue;
using BrilaVel.ViewModel.OrdersTracking.Canceled;
using BrilaVel.ViewModel.OrdersTracking.FinalSale;
using BrilaVel.ViewModel.OrdersTracking.OnDelivery;
using BrilaVel.ViewModel.OrdersTracking.Preparation;
using BrilaVel.ViewModel.OrdersTracking.Queue;
using Syncfusion.XForms.TabView;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FactorOrderQueueViewModel = BrilaVel.ViewModel.OrdersTracking.Queue.FactorOrderQueueViewModel;
using FactorOrderPreparationViewModel = BrilaVel.ViewModel.OrdersTracking.Preparation.FactorOrderPreparationViewModel;
using FactorOrderOnDeliveryViewModel = BrilaVel.ViewModel.OrdersTracking.OnDelivery.FactorOrderOnDeliveryViewModel;
using FactorOrderFinalSaleViewModel = BrilaVel.ViewModel.OrdersTracking.FinalSale.FactorOrderFinalSaleViewModel;
using WelbeTra.Dto.Seller;
using FactorOrderCanceledViewModel = BrilaVel.ViewModel.OrdersTracking.Canceled.FactorOrderCanceledViewModel;

namespace BrilaVel.View.OrdersTracking {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrdersTrackingPage : ContentPage {
        public OrdersTrackingPage() {
            // Builds the XAML elements, including LvQueue, LvPreparation, LvOnDelivery,
            // LvFinalSale, LvCanceled and the tab items that the other methods read.
            InitializeComponent();
        }

        protected override void OnAppearing() {
            AppUtility.CheckNetAndPopPage(this);
            // Runs on every appearance, including a return from a pushed detail page, so the queue
            // list is rebound each time while the other tabs are only rebound when selected.
            RefreshQueue();

            base.OnAppearing();
        }

        /// <summary>
        /// Each refresh method swaps in a brand-new view model instead of updating the bound one,
        /// and the detail handlers read back whichever model is bound at that moment.
        /// </summary>
        private void RefreshQueue() {
            FactorOrderQueueViewModel model = new FactorOrderQueueViewModel();
            LvQueue.BindingContext = model;
        }

        private void RefreshPreparation() {
            FactorOrderPreparationViewModel model =new FactorOrderPreparationViewModel();
            LvPreparation.BindingContext = model;
        }

        private void RefreshOnDelivery() {
            FactorOrderOnDeliveryViewModel model = new FactorOrderOnDeliveryViewModel();
            LvOnDelivery.BindingContext = model;
        }

        private void RefreshFinalSale() {
            FactorOrderFinalSaleViewModel model = new FactorOrderFinalSaleViewModel();
            LvFinalSale.BindingContext = model;
        }
        
        private void RefreshCanceled() {
            FactorOrderCanceledViewModel model = new FactorOrderCanceledViewModel();
            LvCanceled.BindingContext = model;
        } 

        /// <summary>
        /// Matches the selection by comparing e.Name with each tab item's Title in order. If two
        /// titles were equal, only the first matching branch would run. A name matching no title
        /// does nothing. For example, selecting the preparation tab rebinds only LvPreparation.
        /// </summary>
        private void SfTabView_OnSelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e) {
            if (e.Name == TabItemConfirmation.Title) {
                RefreshQueue();
            } else if (e.Name == TabItemPreparation.Title) {
                RefreshPreparation();
            } else if (e.Name == TabItemOnDelivery.Title) {
                RefreshOnDelivery();
            } else if (e.Name == TabItemFinalSale.Title) {
                RefreshFinalSale();
            } else if (e.Name == TabItemCanceled.Title) {
                RefreshCanceled();
            }
        }

        private async void BtnSupportChat_OnClicked(object sender, EventArgs e) {
            // The handler is async void because the event signature requires void, so the browser
            // call is awaited inside it.
            await AppUtility.Tools.OpenBrowser(new Uri("https://shop.example/app/chat"));
        }

        private void BtnPageBack_OnClicked(object sender, EventArgs e) {
            // Pops this page with animation and returns to the previous page on the navigation
            // stack.
            Navigation.PopAsync(true);
        }
        
        private void BtnQueueDetail_OnClicked(object sender, EventArgs e) {
            // The order id is read by AppUtility from the tapped button as an int, and each
            // order's button carries its own id.
            int id = AppUtility.GetAutomationId<Button>(sender);
            FactorOrderQueueViewModel model =
                (FactorOrderQueueViewModel) LvQueue.BindingContext;
            // Returns without navigating when no view model is bound to the queue list.
            if (model == null) return;
            
            // Takes the first queue order whose Id equals the button's id and yields null when
            // none matches.
            FactorOrderQueueDto data = model.FactorOrderQueueCollection.FirstOrDefault((x) => x.Id == id);
            
            Navigation.PushAsync(new FactorOrderQueueDetailPage(data));
        }
        
        private void BtnPreparationDetail_OnClicked(object sender, EventArgs e) {
            // Same lookup as the queue handler, but it reads the model bound to LvPreparation,
            // which is set only after the preparation tab has been selected.
            int id = AppUtility.GetAutomationId<Button>(sender);
            FactorOrderPreparationViewModel model =
                (FactorOrderPreparationViewModel) LvPreparation.BindingContext;
            if (model == null) return;
            
            FactorOrderPreparationDto data = model.FactorOrderPreparationCollection.FirstOrDefault((x) => x.Id == id);
            
            Navigation.PushAsync(new FactorOrderPreparationDetailPage(data));
        }
        
        private void BtnOnDeliveryDetail_OnClicked(object sender, EventArgs e) {
            // Same lookup pattern, using the on-delivery list's bound model and collection.
            int id = AppUtility.GetAutomationId<Button>(sender);
            FactorOrderOnDeliveryViewModel model =
                (FactorOrderOnDeliveryViewModel) LvOnDelivery.BindingContext;
            if (model == null) return;
            
            FactorOrderOnDeliveryDto data = model.FactorOrderOnDeliveryCollection.FirstOrDefault((x) => x.Id == id);
            
            Navigation.PushAsync(new FactorOrderOnDeliveryDetailPage(data));
        }
        
        private void BtnFinalSaleDetail_OnClicked(object sender, EventArgs e) {
            // Same lookup pattern, using the final-sale list's bound model and collection.
            int id = AppUtility.GetAutomationId<Button>(sender);
            FactorOrderFinalSaleViewModel model =
                (FactorOrderFinalSaleViewModel) LvFinalSale.BindingContext;
            if (model == null) return;
            
            FactorOrderFinalSaleDto data = model.FactorOrderFinalSaleCollection.FirstOrDefault((x) => x.Id == id);
            
            Navigation.PushAsync(new FactorOrderFinalSaleDetailPage(data));
        }
        
        private void BtnCanceledDetail_OnClicked(object sender, EventArgs e) {
            // Same lookup pattern, using the canceled list's bound model and collection.
            int id = AppUtility.GetAutomationId<Button>(sender);
            FactorOrderCanceledViewModel model =
                (FactorOrderCanceledViewModel) LvCanceled.BindingContext;
            if (model == null) return;
            
            FactorOrderCanceledDto data = model.FactorOrderCanceledCollection.FirstOrDefault((x) => x.Id == id);
            
            Navigation.PushAsync(new FactorOrderCanceledDetailPage(data));
        }
    }
}
