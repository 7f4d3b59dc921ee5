using System.Threading.Tasks;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.OrdersTracking.Preparation
{
    /// <summary>
    /// The active shop's order factors under preparation, 20 per page.
    /// </summary>
    public class FactorOrderPreparationViewModel : FactorOrderListViewModel<FactorOrderPreparationDto>
    {
        public Library.ObservableRangeCollection<FactorOrderPreparationDto> FactorOrderPreparationCollection => Collection;

        protected override object CreateCaller(int shopId, AuthorizeCall authorizeCall)
        {
            return new FactorOrderPreparationCallerDto { ShopId = shopId, AuthorizeCall = authorizeCall };
        }

        protected override Task<ResultValue> GetPageAsync(PagingDto pagingDto)
        {
            return App.ServiceManager.GetFactorOrderPreparationAsync(pagingDto);
        }
    }
}
