using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using BrilaVel.Model;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.OrdersTracking.Preparation
{
    /// <summary>
    /// The lines of one order factor under preparation.
    /// </summary>
    public class FactorOrderPreparationDetailViewModel : FactorOrderDetailViewModel<FactorOrderPreparationDetailDto, FactorOrderPreparationDetail>
    {
        public FactorOrderPreparationDetailViewModel(int factorId) : base(factorId, nameof(FactorOrderPreparationDetailCollection))
        {
        }

        public ObservableCollection<FactorOrderPreparationDetail> FactorOrderPreparationDetailCollection => Collection;

        protected override Task<ResultValue> GetDetailAsync(int factorId, int shopId, AuthorizeCall authorizeCall)
        {
            return App.ServiceManager.GetFactorOrderPreparationDetailAsync(new FactorOrderPreparationDetailCallerDto()
            {
                FactorId = factorId,
                ShopId = shopId,
                AuthorizeCall = authorizeCall
            });
        }

        protected override FactorOrderPreparationDetail ToModel(FactorOrderPreparationDetailDto x)
        {
            return new FactorOrderPreparationDetail()
            {
                Id = x.Id,
                FactorId = x.FactorId,
                ProductOrderId = x.ProductOrderId,
                Fie = x.Fie,
                Price = x.Price,
                Count = x.Count,
                CountSupplied = x.CountSupplied,
                Score = x.Score,
                Name = x.Name,
                Image = x.Image,
                Items = x.Items ?? new List<string>(),
                Description = x.Description,
                CustomerDescription = x.CustomerDescription,
                SupportDescription = x.SupportDescription
            };
        }
    }
}
