/*
 * Pages through the active shop's product factors on delivery. PagedListViewModel gets the service
 * call and a caller with the shop id and credentials, which are read once at construction.
 * Collection is shown again under this list's own name.
 */
using BrilaVel.Library;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.ProductsTracking.OnDelivery
{
    public class FactorProductOnDeliveryViewModel : PagedListViewModel<FactorProductOnDeliveryDto>
    {
        public FactorProductOnDeliveryViewModel()
            : base(App.ServiceManager.GetFactorProductOnDeliveryAsync, new FactorProductOnDeliveryCallerDto
            {
                ShopId = AppUtility.GetActiveSellerSummery().Id,
                AuthorizeCall = AppUtility.GetAuthorizeCall()
            })
        {
        }

        public ObservableRangeCollection<FactorProductOnDeliveryDto> FactorProductOnDeliveryCollection => Collection;
    }
}
