using BrilaVel.Library;
using BrilaVel.Model.Orders;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.Order
{
    /// <summary>
    /// Loads the active shop's order products of one group, 20 per page, appending each page to one
    /// collection.
    /// </summary>
    public class SellerOrderProductsViewModel : PagedListViewModel<SellerOrderProduct>
    {
        public SellerOrderProductsViewModel(int? catId)
            : base(App.ServiceManager.GetSellerOrderProductsAsync, new SellerOrderProductCallerDto
            {
                AuthorizeCall = AppUtility.GetAuthorizeCall(),
                ShopId = AppUtility.GetActiveSellerSummery().Id,
                // The Id 0 group entry added by SellerOrderProductCatsViewModel is sent as null,
                // meaning no group filter.
                CatId = catId == 0 ? null : catId
            })
        {
        }

        public ObservableRangeCollection<SellerOrderProduct> SellerOrderProductCollection => Collection;
    }
}
