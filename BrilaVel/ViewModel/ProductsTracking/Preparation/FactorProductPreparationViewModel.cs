/*
 * Pages through the active shop's product factors in preparation. PagedListViewModel gets the
 * service call and a caller holding the shop id and credentials, read once when the view model is
 * made. Collection is exposed again under this list's name.
 */
using BrilaVel.Library;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.ProductsTracking.Preparation
{
    public class FactorProductPreparationViewModel : PagedListViewModel<FactorProductPreparationDto>
    {
        public FactorProductPreparationViewModel()
            : base(App.ServiceManager.GetFactorProductPreparationAsync, new FactorProductPreparationCallerDto
            {
                ShopId = AppUtility.GetActiveSellerSummery().Id,
                AuthorizeCall = AppUtility.GetAuthorizeCall()
            })
        {
        }

        public ObservableRangeCollection<FactorProductPreparationDto> FactorProductPreparationCollection => Collection;
    }
}
