/*
 * Pages through the active shop's finally sold product factors via PagedListViewModel.
 */
using BrilaVel.Library;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.ProductsTracking.FinalSale
{
    public class FactorProductFinalSaleViewModel : PagedListViewModel<FactorProductFinalSaleDto>
    {
        /// <summary>
        /// Built once; each page request sends this same caller DTO.
        /// </summary>
        public FactorProductFinalSaleViewModel()
            : base(App.ServiceManager.GetFactorProductFinalSaleAsync, new FactorProductFinalSaleCallerDto
            {
                ShopId = AppUtility.GetActiveSellerSummery().Id,
                AuthorizeCall = AppUtility.GetAuthorizeCall()
            })
        {
        }

        public ObservableRangeCollection<FactorProductFinalSaleDto> FactorProductFinalSaleCollection => Collection;
    }
}
