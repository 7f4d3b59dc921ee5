using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using BrilaVel.Model;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.OrdersTracking.Canceled
{
    /// <summary>
    /// The lines of one canceled order factor.
    /// </summary>
    public class FactorOrderCanceledDetailViewModel : FactorOrderDetailViewModel<FactorOrderCanceledDetailDto, FactorOrderCanceledDetail>
    {
        public FactorOrderCanceledDetailViewModel(int factorId) : base(factorId, nameof(FactorOrderCanceledDetailCollection))
        {
        }

        public ObservableCollection<FactorOrderCanceledDetail> FactorOrderCanceledDetailCollection => Collection;

        protected override Task<ResultValue> GetDetailAsync(int factorId, int shopId, AuthorizeCall authorizeCall)
        {
            return App.ServiceManager.GetFactorOrderCanceledDetailAsync(new FactorOrderCanceledDetailCallerDto()
            {
                FactorId = factorId,
                ShopId = shopId,
                AuthorizeCall = authorizeCall
            });
        }

        protected override FactorOrderCanceledDetail ToModel(FactorOrderCanceledDetailDto x)
        {
            return new FactorOrderCanceledDetail()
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
