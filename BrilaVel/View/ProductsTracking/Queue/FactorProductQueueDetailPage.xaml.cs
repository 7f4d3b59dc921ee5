/*
 * Shows the rows of one product queue entry, lets the seller mark rows available or unavailable
 * and add descriptions, and sends the result to the service. LoadData creates the view model and
 * sets it as the list's binding context. All later handlers cast that binding context back to
 * FactorProductQueueDetailViewModel, so it must be set before they run. Toggle and description
 * edits go to the view model, and commit reads back its collection to build the request.
 */
using System;
using System.Linq;
using Acr.UserDialogs;
using BrilaVel.Library;
using static BrilaVel.Library.AppUtility;
using WelbeTra.Dto.Seller;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BrilaVel.ViewModel.ProductsTracking.Queue;
using WelbeTra.Dto.Common;

namespace BrilaVel.View.ProductsTracking.Queue
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FactorProductQueueDetailPage
    {
        /// <summary>
        /// Reused glyph source of the toggle button; it is reassigned on each click.
        /// </summary>
        private FontImageSource _toggleIcon;
        /// <summary>
        /// Starts true, so the first toggle click marks every row unavailable.
        /// </summary>
        private bool _allAvailable = true;

        public FactorProductQueueDetailPage(FactorProductQueueDto productQueueDto)
        {
            // Must run before LoadData, which writes to controls that are created here.
            InitializeComponent();
            LoadData(productQueueDto);
        }

        private void LoadData(FactorProductQueueDto productQueueDto)
        {
            var factorProductQueueDetailVm = new FactorProductQueueDetailViewModel(productQueueDto.Id);
            // Subscribed before the binding context is set, so the header labels are filled once
            // the view model finishes loading. For rows with Count 2 and 3, the label shows 5.
            // Price values are summed as stored and are not multiplied by Count. N0 formats the
            // total with group separators and no decimals.
            factorProductQueueDetailVm.LoadDataCompleted += (b, e) =>
            {
                var countTotal = factorProductQueueDetailVm.FactorProductQueueDetailCollection.Sum(x => x.Count);
                var priceTotal = factorProductQueueDetailVm.FactorProductQueueDetailCollection.Sum(x => x.Price);
                LblFactorId.Text = $"مرسوله  {productQueueDto.Id}";
                LblPakageDesc.Text = $"({countTotal} کالا)";
                LblSumPrice.Text = $"{priceTotal:N0} تومان";
            };
            LvFactorDetailList.BindingContext = factorProductQueueDetailVm;
        }

        private void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }

        private async void BtnSupportChat_OnClicked(object sender, EventArgs e)
        {
            await Tools.OpenBrowser(new Uri("https://seller-support.example/app/chat"));
        }

        private async void BtnCommit_OnClicked(object sender, EventArgs e)
        {
            var dialogs = AppUtility.GetDialog();

            var collection = ((FactorProductQueueDetailViewModel)LvFactorDetailList.BindingContext)
                .FactorProductQueueDetailCollection.ToList();

            // On an empty collection, All returns true, so this toast also appears and nothing is
            // sent.
            if (collection.All(x => !x.IsEditable))
            {
                dialogs.Toast("فاکتور غیر قابل تغییر است لطفا منتظر جواب پشتیبانی باشید.");
                return;
            }

            // Every unavailable row needs a non-blank description before the commit can go ahead.
            if (collection.Any(x => !x.IsAvailable && string.IsNullOrWhiteSpace(x.Description)))
            {
                dialogs.Toast("توضیحات کالای ناموجود الزامی  می باشد");
                return;
            }


            var authorizeCall = AppUtility.GetAuthorizeCall();
            var commitData = collection
                .Select(x => new CommitFactorProductQueueDetailCallerDto
                {
                    IsAvailable = x.IsAvailable,
                    FactorProductDetailId = x.Id,
                    ShopDescription = x.Description
                }).ToList();
            var progressDialog = dialogs.Loading("بارگذاری..");
            // The loading dialog is hidden and disposed after the await, whatever the status is.
            var result = await App.ServiceManager.CommitFactorProductQueueDetailAsync(commitData, authorizeCall);
            progressDialog?.Hide();
            progressDialog?.Dispose();
            // If the result is null, neither branch runs and no message is shown. The page closes
            // only when Status is true.
            if (result is { Status: true })
            {
                dialogs.Toast(result.Messages);
                await Navigation.PopAsync(true);
            }
            if (result is { Status: false })
            {
                dialogs.Toast(result.Messages);
            }
        }

        private void BtnToggleAll_OnClicked(object sender, EventArgs e)
        {
            // Assumes the button's Source is a FontImageSource.
            _toggleIcon = (FontImageSource)BtnToggle.Source;
            _allAvailable = !_allAvailable;
            _toggleIcon.Glyph = _allAvailable ? "\uf204" : "\uf205";
            BtnToggle.Source = _toggleIcon;

            // Applies the new flag to every row through the view model.
            ChangeAvailable();
        }

        private void ChangeAvailable()
        {
            ((FactorProductQueueDetailViewModel)LvFactorDetailList.BindingContext).ChangeAvailable(_allAvailable);
        }

        private void ChangeDescription(int id, string description)
        {
            ((FactorProductQueueDetailViewModel)LvFactorDetailList.BindingContext).ChangeDescription(id, description);
        }

        private void BtnProductDesc_OnClicked(object sender, EventArgs e)
        {
            var id = AppUtility.GetAutomationId<ImageButton>(sender);

            // An automation id of 0 means the button carries no row id, so nothing happens.
            if (id == 0)
            {
                return;
            }

            var model = (FactorProductQueueDetailViewModel)LvFactorDetailList.BindingContext;
            var factorProductQueueDetail = model?.FactorProductQueueDetailCollection.FirstOrDefault(x => x.Id == id);

            if (factorProductQueueDetail == null)
            {
                return;
            }

            var userDialogs = AppUtility.GetDialog();
            userDialogs.Prompt(new PromptConfig
            {
                Text = factorProductQueueDetail.Description,
                Message = "لطفا علت ناموجودی یا مغایرت در تامین ، مانند تعداد،رنگ،سایز،جایگزین و غیره را اعلام کنید",
                Placeholder = "توضیحات",
                OkText = "ثبت",
                InputType = InputType.Default,
                CancelText = "انصراف",
                IsCancellable = true,
                OnAction = result =>
                {
                    // Cancelling leaves the row's description unchanged; on OK, the entered text
                    // replaces it.
                    if (result.Ok)
                        ChangeDescription(factorProductQueueDetail.Id, result.Text);
                }
            });
        }
    }
}
