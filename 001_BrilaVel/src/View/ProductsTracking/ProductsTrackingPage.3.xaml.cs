using BrilaVel.Enums;
using BrilaVel.Tools;
using BrilaVel.ViewModel.ProductsTracking;
using BrilaVelDto.Accounting;
using Syncfusion.ListView.XForms;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.ProductsTracking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductsTrackingPage
    {
        readonly ProductTrackingViewModel _productTrackingViewModel;
        public ProductsTrackingPage(int serverId, ProductStates? state)
        {
            InitializeComponent();
            // AutoLoad asks the view model for the next page once a list is scrolled to its end.
            LvQueue.LoadMoreOption = LoadMoreOption.AutoLoad;
            LvPreparation.LoadMoreOption = LoadMoreOption.AutoLoad;
            LvOnDelivery.LoadMoreOption = LoadMoreOption.AutoLoad;
            LvFinalSale.LoadMoreOption = LoadMoreOption.AutoLoad;
            LvCanceled.LoadMoreOption = LoadMoreOption.AutoLoad;
            // The view model gets the same state as the page, so it can match which tab is shown.
            BindingContext = _productTrackingViewModel = new ProductTrackingViewModel(serverId, state);
            // Each case closes every tab except one. ConfirmationQueue keeps Confirmation,
            // PendingDelivery keeps Preparation, PendingInvoice keeps OnDelivery, Delivered keeps
            // FinalSale, and both Closed and Failed keep Canceled. A state with no case leaves all
            // tabs open but with the header height unset.
            if (state != null)
            {
                switch (state)
                {
                    case ProductStates.ConfirmationQueue:
                        // Hiding the header leaves only the one tab that stays open, so the page
                        // shows a single stage with no tab strip. Without a state, the else branch
                        // sets the header to 36 and all five tabs stay visible.
                        TabItemConfirmation.Parent.Parent.HeaderHeightRequest = 0;
                        TabItemConfirmation.Parent.CloseTab(TabItemOnDelivery);
                        TabItemConfirmation.Parent.CloseTab(TabItemFinalSale);
                        TabItemConfirmation.Parent.CloseTab(TabItemPreparation);
                        TabItemConfirmation.Parent.CloseTab(TabItemCanceled);
                        break;
                    case ProductStates.PendingDelivery:
                        TabItemConfirmation.Parent.Parent.HeaderHeightRequest = 0;
                        TabItemConfirmation.Parent.CloseTab(TabItemOnDelivery);
                        TabItemConfirmation.Parent.CloseTab(TabItemFinalSale);
                        TabItemConfirmation.Parent.CloseTab(TabItemCanceled);
                        TabItemConfirmation.Parent.CloseTab(TabItemConfirmation);
                        break;
                    case ProductStates.PendingInvoice:
                        TabItemConfirmation.Parent.Parent.HeaderHeightRequest = 0;
                        TabItemConfirmation.Parent.CloseTab(TabItemFinalSale);
                        TabItemConfirmation.Parent.CloseTab(TabItemCanceled);
                        TabItemConfirmation.Parent.CloseTab(TabItemConfirmation);
                        TabItemConfirmation.Parent.CloseTab(TabItemPreparation);
                        break;
                    case ProductStates.Delivered:
                        TabItemConfirmation.Parent.Parent.HeaderHeightRequest = 0;
                        TabItemConfirmation.Parent.CloseTab(TabItemCanceled);
                        TabItemConfirmation.Parent.CloseTab(TabItemConfirmation);
                        TabItemConfirmation.Parent.CloseTab(TabItemPreparation);
                        TabItemConfirmation.Parent.CloseTab(TabItemOnDelivery);
                        break;
                    case ProductStates.Closed:
                        TabItemConfirmation.Parent.Parent.HeaderHeightRequest = 0;
                        TabItemConfirmation.Parent.CloseTab(TabItemConfirmation);
                        TabItemConfirmation.Parent.CloseTab(TabItemPreparation);
                        TabItemConfirmation.Parent.CloseTab(TabItemOnDelivery);
                        TabItemConfirmation.Parent.CloseTab(TabItemFinalSale);
                        break;
                    case ProductStates.Failed:
                        TabItemConfirmation.Parent.Parent.HeaderHeightRequest = 0;
                        TabItemConfirmation.Parent.CloseTab(TabItemFinalSale);
                        TabItemConfirmation.Parent.CloseTab(TabItemConfirmation);
                        TabItemConfirmation.Parent.CloseTab(TabItemPreparation);
                        TabItemConfirmation.Parent.CloseTab(TabItemOnDelivery);
                        break;
                }
            }
            else
                TabItemConfirmation.Parent.Parent.HeaderHeightRequest = 36;

        }

        /// <summary>
        /// Only the queue, preparation and delivery lists open a detail page on tap.
        /// </summary>
        void LvQueue_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Each tapped row is a group of line items keyed by a nullable id. When the key is
            // null, the first item's Id is used instead, so a null key with an empty list throws
            // in First().
            var group = (KeyValuePair<int?, List<LineItemsDto>>)e.ItemData;
            // The queue tab uses the overload taking a bool flag, while the other tabs pass an
            // Identifier. This push is not awaited, so the handler returns before navigation
            // completes.
            Navigation.PushAsync(new ProductsTrackingSingleItem(group.Key ?? group.Value.First().Id, true, _productTrackingViewModel.ServerId));
        }
        async void LvPreparation_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            var group = (KeyValuePair<int?, List<LineItemsDto>>)e.ItemData;
            await Navigation.PushAsync(new ProductsTrackingSingleItem(group.Key ?? group.Value.First().Id, _productTrackingViewModel.ServerId, Identifier.Preparation));
        }
        async void LvOnDelivery_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            var group = (KeyValuePair<int?, List<LineItemsDto>>)e.ItemData;
            await Navigation.PushAsync(new ProductsTrackingSingleItem(group.Key ?? group.Value.First().Id, _productTrackingViewModel.ServerId, Identifier.OnDelivery));
        }
    }
}
