/*
 * Hosts a tabbed page that tracks seller orders across five stages: queue, preparation, on
 * delivery, final sale and canceled. Each stage's list view gets a new view model when its tab is
 * selected, and the queue list is rebound each time the page appears. The canceled stage also asks
 * the service manager for totals and writes a count and a sum into two labels. Detail buttons take
 * an id from the tapped button, find the matching record in the bound view model's collection and
 * push a detail page for it.
 */
using System;
using System.Linq;
using Acr.UserDialogs;
using Syncfusion.XForms.TabView;
using BrilaVel.Library;
using BrilaVel.View.ProductsTracking.Canceled;
using BrilaVel.View.ProductsTracking.FinalSale;
using BrilaVel.View.ProductsTracking.OnDelivery;
using BrilaVel.View.ProductsTracking.Preparation;
using BrilaVel.View.ProductsTracking.Queue;
using BrilaVel.ViewModel.ProductsTracking.Canceled;
using BrilaVel.ViewModel.ProductsTracking.FinalSale;
using BrilaVel.ViewModel.ProductsTracking.OnDelivery;
using BrilaVel.ViewModel.ProductsTracking.Preparation;
using BrilaVel.ViewModel.ProductsTracking.Queue;
using WelbeTra.Dto.Seller;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.ProductsTracking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductsTrackingPage : ContentPage
    {
        public ProductsTrackingPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // Runs before any list is bound, so the network check comes first; what happens when
            // offline is decided inside AppUtility.
            AppUtility.CheckNetAndPopPage(this);

            // Only the queue list is bound on appearing, so returning to the page rebinds the
            // queue but leaves the other tabs' contexts as they were.
            RefreshQueue();
            base.OnAppearing();
        }

        private void RefreshQueue()
        {
            // A new view model replaces the old context, discarding rows loaded before; the detail
            // handlers later cast this context back to the same type.
            var viewModel = new FactorProductQueueViewModel();
            LvQueue.BindingContext = viewModel;
        }

        private void RefreshPreparation()
        {
            var viewModel = new FactorProductPreparationViewModel();
            LvPreparation.BindingContext = viewModel;
        }

        private void RefreshOnDelivery()
        {
            var viewModel = new FactorProductOnDeliveryViewModel();
            LvOnDelivery.BindingContext = viewModel;
        }

        private void RefreshFinalSale()
        {
            var viewModel = new FactorProductFinalSaleViewModel();
            LvFinalSale.BindingContext = viewModel;
        }

        /// <summary>
        /// Declared async void so the selection handler can call it; an exception thrown after the
        /// await does not reach any caller.
        /// </summary>
        private async void RefreshCanceled()
        {
            var viewModel = new FactorProductCanceledViewModel();
            LvCanceled.BindingContext = viewModel;

            var userDialogs = AppUtility.GetDialog();
            var dto = new FactorProductCanceledCallerDto
            {
                ShopId = AppUtility.GetActiveSellerSummery().Id,
                AuthorizeCall = AppUtility.GetAuthorizeCall()
            };

            // The dialog is hidden and disposed right after the await with null-conditional calls,
            // so a null handle is tolerated; if the service call throws, the dialog is not hidden.
            var loading = userDialogs.Loading("بارگذاری..");
            var result = await App.ServiceManager.GetFactorProductMasterCanceledSaleAsync(dto);
            loading?.Hide(); loading?.Dispose();
            // A null result or a false status returns early and leaves both totals labels with
            // their previous text.
            if (result == null || !result.Status)
                return;
            // ReturnData is turned into a string and deserialized into the totals.
            var dataMaster = AppUtility.Deserialize<FactorProductMasterCanceledDto>(result.ReturnData.ToString());

            // F0 prints the count with no decimals and no grouping, while N0 below adds group
            // separators, so 1234567 shows as 1,234,567 under an English culture.
            LblTotalCountCanceled.Text = $"مجموع تعداد : {dataMaster.SumCount:F0}";
            LblTotalPriceCanceled.Text = $"مجموع مبلغ : {dataMaster.SumPrice:N0}";
        }

        private void SfTabView_OnSelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            // Tabs are matched by comparing the event name with each tab's title, so a renamed
            // title must stay equal to its tab's name; an unmatched name does nothing.
            if (e.Name == TabItemConfirmation.Title)
                RefreshQueue();
            else if (e.Name == TabItemPreparation.Title)
                RefreshPreparation();
            else if (e.Name == TabItemOnDelivery.Title)
                RefreshOnDelivery();
            else if (e.Name == TabItemFinalSale.Title)
                RefreshFinalSale();
            else if (e.Name == TabItemCanceled.Title)
                RefreshCanceled();
        }

        private async void BtnSupportChat_OnClicked(object sender, EventArgs e)
        {
            await AppUtility.Tools.OpenBrowser(new Uri("https://seller-support.example/app/chat"));
        }

        private void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
            // The returned task is not awaited.
            Navigation.PopAsync();
        }

        private void BtnQueueDetail_OnClicked(object sender, EventArgs e)
        {
            // The tapped button supplies the id that is matched against each record's Id.
            var factorId = AppUtility.GetAutomationId<Button>(sender);
            // The context is null until a queue view model has been bound, which the check below
            // handles.
            var viewModel = (FactorProductQueueViewModel)LvQueue.BindingContext;
            if (viewModel == null)
                return;
            // FirstOrDefault gives null when no record has that id, and that null is still passed
            // to the detail page.
            var selectedRec = viewModel.FactorProductQueueCollection.FirstOrDefault(x => x.Id == factorId);
            Navigation.PushAsync(new FactorProductQueueDetailPage(selectedRec));
        }

        private void BtnPreparationDetail_OnClicked(object sender, EventArgs e)
        {
            var factorId = AppUtility.GetAutomationId<Button>(sender);
            // Null until the preparation tab has been selected, so taps before then do nothing.
            var viewModel = (FactorProductPreparationViewModel)LvPreparation.BindingContext;
            if (viewModel == null)
                return;
            var selectedRec = viewModel.FactorProductPreparationCollection.FirstOrDefault(x => x.Id == factorId);
            Navigation.PushAsync(new FactorProductPreparationDetailPage(selectedRec));
        }

        private void BtnOnDeliveryDetail_OnClicked(object sender, EventArgs e)
        {
            var factorId = AppUtility.GetAutomationId<Button>(sender);
            // Null until the on-delivery tab has been selected, so taps before then return early.
            var viewModel = (FactorProductOnDeliveryViewModel)LvOnDelivery.BindingContext;
            if (viewModel == null)
                return;
            var selectedRec = viewModel.FactorProductOnDeliveryCollection.FirstOrDefault(x => x.Id == factorId);
            Navigation.PushAsync(new FactorProductOnDeliveryDetailPage(selectedRec));
        }

        private void BtnFinalSaleDetail_OnClicked(object sender, EventArgs e)
        {
            var factorId = AppUtility.GetAutomationId<Button>(sender);
            // Null until the final-sale tab has been selected.
            var viewModel = (FactorProductFinalSaleViewModel)LvFinalSale.BindingContext;
            if (viewModel == null)
                return;
            var selectedRec = viewModel.FactorProductFinalSaleCollection.FirstOrDefault(x => x.Id == factorId);
            Navigation.PushAsync(new FactorProductFinalSaleDetailPage(selectedRec));
        }

        private void BtnCanceledDetail_OnClicked(object sender, EventArgs e)
        {
            var factorId = AppUtility.GetAutomationId<Button>(sender);
            // Null until the canceled tab has been selected; the totals request in RefreshCanceled
            // does not affect this lookup.
            var viewModel = (FactorProductCanceledViewModel)LvCanceled.BindingContext;
            if (viewModel == null)
                return;
            var selectedRec = viewModel.FactorProductCanceledCollection.FirstOrDefault(x => x.Id == factorId);
            Navigation.PushAsync(new FactorProductCanceledDetailPage(selectedRec));
        }
    }
}
