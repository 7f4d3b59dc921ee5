/*
 * Pages through the active shop's canceled product factors via PagedListViewModel.
 */
using BrilaVel.Library;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.ProductsTracking.Canceled
{
    public class FactorProductCanceledViewModel : PagedListViewModel<FactorProductCanceledDto>
    {
        /// <summary>
        /// This caller DTO is built once and sent with every page.
        /// </summary>
        public FactorProductCanceledViewModel()
            : base(App.ServiceManager.GetFactorProductCanceledAsync, new FactorProductCanceledCallerDto
            {
                ShopId = AppUtility.GetActiveSellerSummery().Id,
                AuthorizeCall = AppUtility.GetAuthorizeCall()
            })
        {
        }

        public ObservableRangeCollection<FactorProductCanceledDto> FactorProductCanceledCollection => Collection;
    }
}
