using System.Threading.Tasks;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.OrdersTracking.Canceled
{
    /// <summary>
    /// The active shop's canceled order factors, 20 per page.
    /// </summary>
    public class FactorOrderCanceledViewModel : FactorOrderListViewModel<FactorOrderCanceledDto>
    {
        public Library.ObservableRangeCollection<FactorOrderCanceledDto> FactorOrderCanceledCollection => Collection;

        protected override object CreateCaller(int shopId, AuthorizeCall authorizeCall)
        {
            // There is no canceled caller DTO: the queue's carries the same shop and AuthorizeCall.
            return new FactorOrderQueueCallerDto { ShopId = shopId, AuthorizeCall = authorizeCall };
        }

        protected override Task<ResultValue> GetPageAsync(PagingDto pagingDto)
        {
            return App.ServiceManager.GetFactorOrderCanceledAsync(pagingDto);
        }
    }
}
