using BrilaVel.Library;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.OrdersTracking.Canceled
{
    /// <summary>
    /// The active shop's canceled order factors, 20 per page.
    /// </summary>
    public class FactorOrderCanceledViewModel : PagedListViewModel<FactorOrderCanceledDto>
    {
        // There is no canceled caller DTO: the queue's carries the same shop and AuthorizeCall.
        public FactorOrderCanceledViewModel()
            : base(App.ServiceManager.GetFactorOrderCanceledAsync, new FactorOrderQueueCallerDto
            {
                ShopId = AppUtility.GetActiveSellerSummery().Id,
                AuthorizeCall = AppUtility.GetAuthorizeCall()
            })
        {
        }

        public ObservableRangeCollection<FactorOrderCanceledDto> FactorOrderCanceledCollection => Collection;
    }
}
