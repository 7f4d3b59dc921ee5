/*
 * Binds the lines of one canceled product factor, with FactorDetailViewModel loading them and this
 * class giving the request, the property name and the DTO-to-model copy, CancelType included.
 */
using System.Collections.ObjectModel;
using BrilaVel.Library;
using BrilaVel.Model;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.ProductsTracking.Canceled
{
    public class FactorProductCanceledDetailViewModel : FactorDetailViewModel<FactorProductCanceledDetailDto, FactorProductCanceledDetail>
    {
        /// <summary>
        /// The caller DTO is created only when the base invokes the lambda after yielding, so the
        /// active shop and AuthorizeCall are read at that moment.
        /// </summary>
        public FactorProductCanceledDetailViewModel(int factorId)
            : base(nameof(FactorProductCanceledDetailCollection), () => App.ServiceManager.GetFactorProductCanceledDetailAsync(new FactorProductCanceledDetailCallerDto
                {
                    FactorId = factorId,
                    ShopId = AppUtility.GetActiveSellerSummery().Id,
                    AuthorizeCall = AppUtility.GetAuthorizeCall()
                }),
                x => new FactorProductCanceledDetail
                {
                    Id = x.Id,
                    ProductId = x.ProductId,
                    Fie = x.Fie,
                    Price = x.Price,
                    Count = x.Count,
                    Score = x.Score,
                    Name = x.Name,
                    Image = x.Image,
                    Items = x.Items,
                    CancelType = x.CancelType,
                    Description = x.Description,
                    CustomerDescription = x.CustomerDescription,
                    SupportDescription = x.SupportDescription
                })
        {
        }

        /// <summary>
        /// Each read returns the base's current instance, matching the name the base notifies on
        /// replacement.
        /// </summary>
        public ObservableCollection<FactorProductCanceledDetail> FactorProductCanceledDetailCollection => Collection;
    }
}
