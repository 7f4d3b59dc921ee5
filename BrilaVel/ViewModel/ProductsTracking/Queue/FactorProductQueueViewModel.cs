/*
 * Pages through the active shop's queued product factors. PagedListViewModel receives the service
 * call and a caller with the shop id and credentials, read once at construction. Collection is
 * exposed again under this list's name.
 */
using BrilaVel.Library;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.ProductsTracking.Queue
{
    public class FactorProductQueueViewModel : PagedListViewModel<FactorProductQueueDto>
    {
        public FactorProductQueueViewModel()
            : base(App.ServiceManager.GetFactorProductQueueAsync, new FactorProductQueueCallerDto
            {
                ShopId = AppUtility.GetActiveSellerSummery().Id,
                AuthorizeCall = AppUtility.GetAuthorizeCall()
            })
        {
        }

        public ObservableRangeCollection<FactorProductQueueDto> FactorProductQueueCollection => Collection;
    }
}
