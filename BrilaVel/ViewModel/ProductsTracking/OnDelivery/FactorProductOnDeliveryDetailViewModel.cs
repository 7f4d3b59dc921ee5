/*
 * Binds the lines of one product factor on delivery; FactorDetailViewModel runs the load while
 * this class gives the request, the property name and the DTO-to-model copy.
 */
using System.Collections.ObjectModel;
using BrilaVel.Library;
using BrilaVel.Model;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.ProductsTracking.OnDelivery
{
    public class FactorProductOnDeliveryDetailViewModel : FactorDetailViewModel<FactorProductOnDeliveryDetailDto, FactorProductOnDeliveryDetail>
    {
        /// <summary>
        /// Building the DTO inside the lambda means the active shop and AuthorizeCall are read when
        /// the base runs it after yielding.
        /// </summary>
        public FactorProductOnDeliveryDetailViewModel(int factorId)
            : base(nameof(FactorProductOnDeliveryDetailCollection), () => App.ServiceManager.GetFactorProductOnDeliveryDetailAsync(new FactorProductOnDeliveryDetailCallerDto
                {
                    FactorId = factorId,
                    ShopId = AppUtility.GetActiveSellerSummery().Id,
                    AuthorizeCall = AppUtility.GetAuthorizeCall()
                }),
                x => new FactorProductOnDeliveryDetail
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
        /// Each read returns the base's current instance, so the binding follows when it is
        /// replaced.
        /// </summary>
        public ObservableCollection<FactorProductOnDeliveryDetail> FactorProductOnDeliveryDetailCollection => Collection;
    }
}
