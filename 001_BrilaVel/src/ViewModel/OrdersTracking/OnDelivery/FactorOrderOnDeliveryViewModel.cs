using System.Threading.Tasks;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.OrdersTracking.OnDelivery
{
    /// <summary>
    /// The active shop's order factors on delivery, 20 per page.
    /// </summary>
    public class FactorOrderOnDeliveryViewModel : FactorOrderListViewModel<FactorOrderOnDeliveryDto>
    {
        public Library.ObservableRangeCollection<FactorOrderOnDeliveryDto> FactorOrderOnDeliveryCollection => Collection;

        protected override object CreateCaller(int shopId, AuthorizeCall authorizeCall)
        {
            return new FactorOrderOnDeliveryCallerDto { ShopId = shopId, AuthorizeCall = authorizeCall };
        }

        protected override Task<ResultValue> GetPageAsync(PagingDto pagingDto)
        {
            return App.ServiceManager.GetFactorOrderOnDeliveryAsync(pagingDto);
        }
    }
}
