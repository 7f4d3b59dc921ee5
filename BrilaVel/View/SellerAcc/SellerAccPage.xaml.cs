/*
 * Shows a seller's account ledger: on construction the page fetches the ledger master for the
 * current seller's account code and binds the deserialized result as the page's BindingContext.
 * Fetching retries up to five attempts before leaving the page. Tapping a list row opens an alert
 * with that row's two description fields.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using BrilaVel.Library;
using WelbeTra.Dto.Seller;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.SellerAcc
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SellerAccPage : ContentPage
    {
        /// <summary>
        /// Counts fetch attempts made by GetAccMaster; it is never reset, so the five-attempt limit
        /// covers the page's whole lifetime.
        /// </summary>
        int _loadCount;
        public SellerAccPage()
        {
            InitializeComponent();
            // Not awaited, so the constructor returns before the data arrives and the fetch
            // finishes in the background.
            LoadData();
        }

        protected override void OnAppearing()
        {
            AppUtility.CheckNetAndPopPage(this);
            base.OnAppearing();
        }

        async void LoadData()
        {
            await GetAccMaster();
        }

        async Task GetAccMaster()
        {
            // Retries immediately with no delay; each pass shows and hides its own loading dialog.
            while (true)
            {
                var dialogs = AppUtility.GetDialog();
                // A null Date is sent along with the seller's account code.
                AccKardexCallerDto callerDto = new AccKardexCallerDto()
                {
                    AuthorizeCall = AppUtility.GetAuthorizeCall(),
                    Date = null,
                    Code = AppUtility.MySellerSummery.AccCode
                };
                var loading = dialogs.Loading("بارگذاری..");
                var resultValue = await App.ServiceManager.GetAccKardexMasterAsync(callerDto);
                loading?.Hide();
                loading?.Dispose();
                _loadCount += 1;
                if (resultValue == null)
                {
                    // A null result, such as a failed call, ends the loop only on the fifth
                    // attempt, e.g. with _loadCount at 5.
                    if (_loadCount >= 5)
                    {
                        AppUtility.PopPage(this);
                        break;
                    }
                }
                else
                {
                    if (resultValue.Status)
                    {
                        // ReturnData is turned back into text and deserialized as the ledger
                        // master before binding.
                        var accKardex = AppUtility.Deserialize<AccKardexDto>(resultValue.ReturnData.ToString());
                        BindingContext = accKardex;
                        break;
                    }
                    else
                    {
                        // Server messages are shown only after the last failed attempt; earlier
                        // failures retry silently.
                        if (_loadCount >= 5)
                        {
                            dialogs.Toast(resultValue.Messages);
                            AppUtility.PopPage(this);
                            break;
                        }
                    }
                }
            }
        }

        void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
            AppUtility.PopPage(this);
        }

        void BtnExportPdf_OnClicked(object sender, EventArgs e)
        {

        }

        void LvSellerAcc_OnItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            var acc = (AccKardexItemDto)e.ItemData;
            // A null ItemData makes the cast yield null, so nothing is shown.
            if (acc == null)
                return;
            var dialog = AppUtility.GetDialog();
            dialog.Alert(new AlertConfig()
            {
                Title = acc.Description2,
                Message = acc.Description1,
                OkText = "تایید"
            });
        }
    }


}
