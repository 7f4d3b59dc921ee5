/*
 * Binds the lines of one finally sold product factor; FactorDetailViewModel loads them and this
 * class supplies the request, the property name and the field copy.
 */
using System.Collections.ObjectModel;
using BrilaVel.Library;
using BrilaVel.Model;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.ProductsTracking.FinalSale
{
    public class FactorProductFinalSaleDetailViewModel : FactorDetailViewModel<FactorProductFinalSaleDetailDto, FactorProductFinalSaleDetail>
    {
        /// <summary>
        /// The lambda defers the request, so the shop Id and AuthorizeCall come from the moment the
        /// base calls it, not from construction.
        /// </summary>
        public FactorProductFinalSaleDetailViewModel(int factorId)
            : base(nameof(FactorProductFinalSaleDetailCollection), () => App.ServiceManager.GetFactorProductFinalSaleDetailAsync(new FactorProductFinalSaleDetailCallerDto
                {
                    FactorId = factorId,
                    ShopId = AppUtility.GetActiveSellerSummery().Id,
                    AuthorizeCall = AppUtility.GetAuthorizeCall()
                }),
                x => new FactorProductFinalSaleDetail
                {
                    Id = x.Id,
                    ProductId = x.ProductId,
                    Fie = x.Fie,
                    Price = x.Price,
                    Count = x.Count,
                    Score = x.Score,
                    Name = x.Name,
                    Image = x.Image,
                    Description = x.Description,
                    CustomerDescription = x.CustomerDescription,
                    SupportDescription = x.SupportDescription
                })
        {
        }

        /// <summary>
        /// Reads the base collection each time so bindings follow its replacement.
        /// </summary>
        public ObservableCollection<FactorProductFinalSaleDetail> FactorProductFinalSaleDetailCollection => Collection;
    }
}
