/*
 * Loads the lines of one factor in preparation and turns each DTO into a
 * FactorProductPreparationDetail. FactorDetailViewModel gets three things: the name of the
 * collection property below, a call that fetches the detail for factorId, and a mapping from each
 * DTO to the model.
 */
using System.Collections.ObjectModel;
using BrilaVel.Library;
using BrilaVel.Model;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.ProductsTracking.Preparation
{
    public class FactorProductPreparationDetailViewModel : FactorDetailViewModel<FactorProductPreparationDetailDto, FactorProductPreparationDetail>
    {
        public FactorProductPreparationDetailViewModel(int factorId)
            : base(nameof(FactorProductPreparationDetailCollection), () => App.ServiceManager.GetFactorProductPreparationDetailAsync(new FactorProductPreparationDetailCallerDto
                {
                    FactorId = factorId,
                    ShopId = AppUtility.GetActiveSellerSummery().Id,
                    AuthorizeCall = AppUtility.GetAuthorizeCall()
                }),
                x => new FactorProductPreparationDetail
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

        public ObservableCollection<FactorProductPreparationDetail> FactorProductPreparationDetailCollection => Collection;
    }
}
