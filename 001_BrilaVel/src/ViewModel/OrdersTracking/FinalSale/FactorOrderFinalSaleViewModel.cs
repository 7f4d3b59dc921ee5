using System.Threading.Tasks;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.OrdersTracking.FinalSale
{
    /// <summary>
    /// The active shop's order factors finally sold, 20 per page.
    /// </summary>
    public class FactorOrderFinalSaleViewModel : FactorOrderListViewModel<FactorOrderFinalSaleDto>
    {
        public Library.ObservableRangeCollection<FactorOrderFinalSaleDto> FactorOrderFinalSaleCollection => Collection;

        protected override object CreateCaller(int shopId, AuthorizeCall authorizeCall)
        {
            // The filters of the caller are left at their defaults.
            return new FactorOrderFinalSaleCallerDto { ShopId = shopId, AuthorizeCall = authorizeCall };
        }

        protected override Task<ResultValue> GetPageAsync(PagingDto pagingDto)
        {
            return App.ServiceManager.GetFactorOrderFinalSaleAsync(pagingDto);
        }
    }
}
