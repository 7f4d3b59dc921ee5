using BrilaVel.Library;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.OrdersTracking.FinalSale
{
    /// <summary>
    /// The active shop's order factors finally sold, 20 per page.
    /// </summary>
    public class FactorOrderFinalSaleViewModel : PagedListViewModel<FactorOrderFinalSaleDto>
    {
        // The filters of the caller are left at their defaults.
        public FactorOrderFinalSaleViewModel()
            : base(App.ServiceManager.GetFactorOrderFinalSaleAsync, new FactorOrderFinalSaleCallerDto
            {
                ShopId = AppUtility.GetActiveSellerSummery().Id,
                AuthorizeCall = AppUtility.GetAuthorizeCall()
            })
        {
        }

        public ObservableRangeCollection<FactorOrderFinalSaleDto> FactorOrderFinalSaleCollection => Collection;
    }
}
