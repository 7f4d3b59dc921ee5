/*
 * Pages through the active shop's order factors on delivery, leaving requests and appending to
 * PagedListViewModel.
 */
using BrilaVel.Library;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.OrdersTracking.OnDelivery
{
    /// <summary>
    /// The active shop's order factors on delivery, 20 per page.
    /// </summary>
    public class FactorOrderOnDeliveryViewModel : PagedListViewModel<FactorOrderOnDeliveryDto>
    {
        /// <summary>
        /// The caller DTO is built once, here, and sent as ExtraData with every page.
        /// </summary>
        public FactorOrderOnDeliveryViewModel()
            : base(App.ServiceManager.GetFactorOrderOnDeliveryAsync, new FactorOrderOnDeliveryCallerDto
            {
                ShopId = AppUtility.GetActiveSellerSummery().Id,
                AuthorizeCall = AppUtility.GetAuthorizeCall()
            })
        {
        }

        public ObservableRangeCollection<FactorOrderOnDeliveryDto> FactorOrderOnDeliveryCollection => Collection;
    }
}
