using System.Threading.Tasks;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.OrdersTracking.Queue
{
    /// <summary>
    /// The active shop's order factors waiting for confirmation, 20 per page.
    /// </summary>
    public class FactorOrderQueueViewModel : FactorOrderListViewModel<FactorOrderQueueDto>
    {
        public Library.ObservableRangeCollection<FactorOrderQueueDto> FactorOrderQueueCollection => Collection;

        protected override object CreateCaller(int shopId, AuthorizeCall authorizeCall)
        {
            return new FactorOrderQueueCallerDto { ShopId = shopId, AuthorizeCall = authorizeCall };
        }

        protected override Task<ResultValue> GetPageAsync(PagingDto pagingDto)
        {
            return App.ServiceManager.GetFactorOrderQueueAsync(pagingDto);
        }
    }
}
