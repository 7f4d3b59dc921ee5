/*
 * Shows the items of one queued factor order and lets the seller mark availability, add
 * descriptions and commit the result. The constructor sets the list's item template and then
 * builds a view model from the order's Id; header totals are filled only when that view model
 * raises LoadDataCompleted. Every later handler reads the same view model back from the list's
 * BindingContext. Commit sends one availability and description entry per item and closes the page
 * only on a successful status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acr.UserDialogs;
using BrilaVel.Library;
using BrilaVel.Model;
using BrilaVel.Model.Orders;
using BrilaVel.View.Order;
using BrilaVel.ViewModel.OrdersTracking.Queue;
using FFImageLoading.Forms;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.OrdersTracking.Queue
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FactorOrderQueueDetailPage : ContentPage
    {
        public FactorOrderQueueDetailPage(FactorOrderQueueDto orderQueueDto)
        {
            InitializeComponent();
            // The template is set before LoadData assigns the BindingContext, so bound items are
            // rendered with it.
            LvFactorDetailList.ItemTemplate = new DataTemplate(CreateOrderItemCell);
            LoadData(orderQueueDto);
        }

        private void LoadData(FactorOrderQueueDto orderQueueDto)
        {
            var vm = new FactorOrderQueueDetailViewModel(orderQueueDto.Id);
            // Subscribed before the view model becomes the BindingContext, so the totals wait for
            // the load. For example, items with Count 2 and 3 and Price 1000 and 2500 give 5
            // products and 3,500. Price is summed as it is, not multiplied by Count, and N0 adds
            // group separators with no decimals.
            vm.LoadDataCompleted += (b, e) =>
            {
                var productcount = vm.FactorOrderQueueDetailCollection.Sum(x => x.Count);
                var sumprice = vm.FactorOrderQueueDetailCollection.Sum(x => x.Price);
                LblFactorId.Text = $@"مرسوله  {orderQueueDto.Id}";
                LblPakageDesc.Text = $@"({productcount} کالا)";
                LblSumPrice.Text = $@"{sumprice:N0} تومان";
            };
            LvFactorDetailList.BindingContext = vm;
        }

        private void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }

        private async void BtnSupportChat_OnClicked(object sender, EventArgs e)
        {
            await AppUtility.Tools.OpenBrowser(new Uri("https://support.example/app/chat"));
        }

        private async void BtnCommit_OnClicked(object sender, EventArgs e)
        {
            var dialogs = AppUtility.GetDialog();
            // The cast relies on LoadData having set this view model as the BindingContext. ToList
            // takes a snapshot of the items for validation and mapping.
            var itemList = ((FactorOrderQueueDetailViewModel) LvFactorDetailList.BindingContext).
                FactorOrderQueueDetailCollection.ToList();
            // All returns true on an empty list, so an order with no items also stops here with
            // this message.
            if (itemList.All(x => x.IsEditable == false))
            {
                dialogs.Toast("فاکتور غیر قابل تغییر است لطفا منتظر جواب پشتیبانی باشید.");
                return;
            }

            // Any item marked unavailable must carry a non-blank description before anything is
            // sent.
            if (itemList.Any(x => x.IsAvailable == false && string.IsNullOrWhiteSpace(x.Description)))
            {
                dialogs.Toast("توضیحات کالای ناموجود الزامی  می باشد");
                return;
            }


            var authorizeCall = AppUtility.GetAuthorizeCall();
            var itemListDto = itemList.Select(x => new CommitFactorOrderQueueDetailCallerDto
            {
                IsAvailable = x.IsAvailable,
                FactorOrderDetailId = x.Id,
                ShopDescription = x.Description
            }).ToList();
            var progressDialog = dialogs.Loading("بارگذاری..");
            var result = await App.ServiceManager.CommitFactorOrderQueueDetailAsync(itemListDto, authorizeCall);
            // The loading dialog is closed before the result is checked, so it closes whether the
            // call succeeds or fails.
            progressDialog?.Hide();
            progressDialog?.Dispose();

            // A null result matches neither branch, so no message is shown and the page stays
            // open.
            if (result != null && result.Status == true)
            {
                dialogs.Toast(result.Messages);
                await Navigation.PopAsync();
            }

            if (result != null && result.Status == false)
            {
                dialogs.Toast(result.Messages);
            }
        }

        /// <summary>
        /// Starts true, so the first toggle tap marks every item unavailable.
        /// </summary>
        private bool _allAvailable = true;
        private FontImageSource _toggleIcon;

        private void BtnToggleAll_OnClicked(object sender, EventArgs e)
        {
            // Assumes the button's Source is a FontImageSource. The same instance is changed and
            // assigned back.
            _toggleIcon = (FontImageSource) BtnToggle.Source;

            _allAvailable = !_allAvailable;

            // The glyph follows the new state, and only after that is the change pushed to the
            // items.
            _toggleIcon.Glyph = _allAvailable ? "\uF204" : "\uF205";

            BtnToggle.Source = _toggleIcon;
            ChangeAvailable();
        }

        private void ChangeAvailable()
        {
            ((FactorOrderQueueDetailViewModel) LvFactorDetailList.BindingContext).ChangeAvailable(_allAvailable);
        }

        private void ChangeDescription(int id, string description)
        {
            ((FactorOrderQueueDetailViewModel) LvFactorDetailList.BindingContext).
                ChangeDescription(id, description);
        }

        private void BtnOrderDesc_OnClicked(object sender, EventArgs e)
        {
            // An id of 0 is treated as no usable id, and the tap is ignored.
            var id = AppUtility.GetAutomationId<ImageButton>(sender);
            if (id == 0)
            {
                return;
            }

            var vm = ((FactorOrderQueueDetailViewModel) LvFactorDetailList.BindingContext);
            var factorOrderQueueDetail =
                vm?.FactorOrderQueueDetailCollection.FirstOrDefault(x => x.Id == id);
            if (factorOrderQueueDetail == null)
            {
                return;
            }

            var dialog = AppUtility.GetDialog();
            // The prompt starts with the item's current description so it can be edited rather
            // than retyped.
            dialog.Prompt(new PromptConfig
            {
                Text = factorOrderQueueDetail.Description,
                Message = "لطفا علت ناموجودی یا مغایرت در تامین ، مانند تعداد،رنگ،سایز،جایگزین و غیره را اعلام کنید",
                Placeholder = "توضیحات",
                OkText = "ثبت",
                InputType = InputType.Default,
                CancelText = "انصراف",
                IsCancellable = true,
                OnAction = result =>
                {
                    // Cancelling leaves the stored description unchanged.
                    if (result.Ok)
                    {
                        ChangeDescription(factorOrderQueueDetail.Id, result.Text);
                    }
                }
            });
        }

        private void OpenEditOrderProductPage_OnTapped(object sender, EventArgs e)
        {
            var id = AppUtility.GetAutomationId<CachedImage>(sender);
            if (id == 0)
            {
                return;
            }

            var vm = ((FactorOrderQueueDetailViewModel) LvFactorDetailList.BindingContext);
            var factorOrderQueueDetail =
                vm?.FactorOrderQueueDetailCollection.FirstOrDefault(x => x.Id == id);
            if (factorOrderQueueDetail == null)
            {
                return;
            }

            // The edit page receives the item's ProductOrderId, not the Id of this detail row.
            var sellerOrderProduct = new SellerOrderProduct()
            {
                Id = factorOrderQueueDetail.ProductOrderId,
                Title = factorOrderQueueDetail.Name,
            };
            // The push is not awaited, so the handler returns before navigation finishes.
            Navigation.PushAsync(new EditSellerOrderProductPage(sellerOrderProduct));
        }
    }
}
