/*
 * Pages through the active shop's order factors waiting for confirmation via PagedListViewModel.
 */
using BrilaVel.Library;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.OrdersTracking.Queue
{
    /// <summary>
    /// The active shop's order factors waiting for confirmation, 20 per page.
    /// </summary>
    public class FactorOrderQueueViewModel : PagedListViewModel<FactorOrderQueueDto>
    {
        /// <summary>
        /// Built once; every page request carries this same caller DTO as ExtraData.
        /// </summary>
        public FactorOrderQueueViewModel()
            : base(App.ServiceManager.GetFactorOrderQueueAsync, new FactorOrderQueueCallerDto
            {
                ShopId = AppUtility.GetActiveSellerSummery().Id,
                AuthorizeCall = AppUtility.GetAuthorizeCall()
            })
        {
        }

        /// <summary>
        /// The same instance for the whole lifetime; pages are added to it, never replaced.
        /// </summary>
        public ObservableRangeCollection<FactorOrderQueueDto> FactorOrderQueueCollection => Collection;
    }
}
