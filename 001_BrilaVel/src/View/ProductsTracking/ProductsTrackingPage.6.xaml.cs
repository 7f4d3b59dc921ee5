using System;
using System.Net.Http;
using System.Threading.Tasks;
using BrilaVel.Library.Api;
using BrilaVel.ViewModel.ProductsTracking;
using WelbeTra.Dto.Seller;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.ProductsTracking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductsTrackingPage
    {
        private readonly ProductsTrackingVm _viewModel;
        public ProductsTrackingPage()
        {
            try
            {
                _viewModel = new ProductsTrackingVm();
                BindingContext = _viewModel;
                NavigationPage.SetHasNavigationBar(this, false);
                InitializeComponent();
                RefreshMe();
            }
            catch (Exception e)
            {
                ExceptionHandler.Utilities.ExceptionManager.HandleException(e);
            }
        }
        private void RefreshMe()
        {
            _viewModel.GetAllDataCommand.Execute(null);
        }
        public void BtnPreparationDetail_OnClicked(object sender, EventArgs e)
        {
            try
            {
                var button = (Button)sender;
                var id = Convert.ToInt32(button?.AutomationId);
                Task.Factory.StartNew(() =>
                {
                    _viewModel.SelectedId = id;
                    _viewModel.GotoPreparationDetailPageCommand.Execute(null);
                });

            }
            catch (Exception ex)
            {
                ExceptionHandler.Utilities.ExceptionManager.HandleException(ex);
            }
        }
        public async void Btn_Receipt_OnClicked(object sender, EventArgs e)
        {
            try
            {
                var button = (Button)sender;
                var id = Convert.ToInt32(button?.AutomationId);
                var url = AppConfigs.GetReceiptReportUrl(id);
                Lib.Lib.WebPageExtensions.OpenInBrowser(url);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Utilities.ExceptionManager.HandleException(ex);
            }
        }

        private async void RegisteredCashPaymentInPersonClickListener(object sender, EventArgs e)
        {
            await _viewModel.GotoCashPaymentRegister();
        }

        private async void RegisteredPosPaymentInPersonClickListener(object sender, EventArgs e)
        {
            await _viewModel.GotoPosPaymentRegister();
        }

        private async void RegisteredChequePaymentInPersonClickListener(object sender, EventArgs e)
        {
            await _viewModel.GotoChequePaymentRegister();
        }

        private async void RegisteredAccountPaymentInPersonClickListener(object sender, EventArgs e)
        {
            await _viewModel.GotoAccountPaymentRegister();
        }
        public void BtnRegisterPayment_OnClicked(object sender, EventArgs e)
        {
            try
            {
                var button = (Button)sender;
                var id = Convert.ToInt32(button?.AutomationId);
                Task.Factory.StartNew(() =>
                {
                    _viewModel.SelectedId = id;
                    _viewModel.GotoPaymentRegisterPageCommand.Execute(null);
                });

            }
            catch (Exception ex)
            {
                ExceptionHandler.Utilities.ExceptionManager.HandleException(ex);
            }
        }
        private async void PrintInvoicePreparationClickListener(object sender, EventArgs e)
        {
            try
            {
                var button = (Button)sender;
                var id = Convert.ToInt32(button?.AutomationId);
                var res = await PrintGenerator.Printer.SendRequest("Seller/PrintPreparationReceipt", httpMethod: HttpMethod.Get, requestParams: new
                {
                    id = id
                }, suppressProgressBar: false);
                if (res.IsSuccess)
                {
                    Library.Lib.Extensions.ShowToast("ارسال به پرینتر با موفقیت صورت گرفت");
                }
                else
                {
                    Library.Lib.Extensions.ShowToast("خطا در ارسال به پرینتر");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Utilities.ExceptionManager.HandleException(ex);
            }
        }

        private async void PrintDifferencesClickListener(object sender, EventArgs e)
        {
            try
            {
                var button = (Button)sender;
                var id = Convert.ToInt32(button?.AutomationId);
                var res =await PrintGenerator.Printer.SendRequest("Seller/PrintPreparationDifferenceReceipt", httpMethod: HttpMethod.Get, requestParams: new
                {
                    id = id
                },suppressProgressBar: false);
                if (res.IsSuccess)
                {

                Library.Lib.Extensions.ShowToast("ارسال به پرینتر با موفقیت صورت گرفت");
                }
                else
                {
                    Library.Lib.Extensions.ShowToast("خطا در ارسال به پرینتر");
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.Utilities.ExceptionManager.HandleException(ex);
            }
        }

    }
}
