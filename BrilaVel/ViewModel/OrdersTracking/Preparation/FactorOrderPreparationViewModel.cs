/*
 * Pages through the active shop's order factors under preparation, with PagedListViewModel doing
 * the requests and appends.
 */
using BrilaVel.Library;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.OrdersTracking.Preparation
{
    /// <summary>
    /// The active shop's order factors under preparation, 20 per page.
    /// </summary>
    public class FactorOrderPreparationViewModel : PagedListViewModel<FactorOrderPreparationDto>
    {
        /// <summary>
        /// The shop Id is read now, once; later pages reuse this same caller DTO.
        /// </summary>
        public FactorOrderPreparationViewModel()
            : base(App.ServiceManager.GetFactorOrderPreparationAsync, new FactorOrderPreparationCallerDto
            {
                ShopId = AppUtility.GetActiveSellerSummery().Id,
                AuthorizeCall = AppUtility.GetAuthorizeCall()
            })
        {
        }

        public ObservableRangeCollection<FactorOrderPreparationDto> FactorOrderPreparationCollection => Collection;
    }
}
