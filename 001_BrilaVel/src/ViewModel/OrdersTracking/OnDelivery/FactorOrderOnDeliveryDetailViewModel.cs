using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using BrilaVel.Model;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.OrdersTracking.OnDelivery
{
    /// <summary>
    /// The lines of one order factor on delivery.
    /// </summary>
    public class FactorOrderOnDeliveryDetailViewModel : FactorOrderDetailViewModel<FactorOrderOnDeliveryDetailDto, FactorOrderOnDeliveryDetail>
    {
        public FactorOrderOnDeliveryDetailViewModel(int factorId) : base(factorId, nameof(FactorOrderOnDeliveryDetailCollection))
        {
        }

        public ObservableCollection<FactorOrderOnDeliveryDetail> FactorOrderOnDeliveryDetailCollection => Collection;

        protected override Task<ResultValue> GetDetailAsync(int factorId, int shopId, AuthorizeCall authorizeCall)
        {
            return App.ServiceManager.GetFactorOrderOnDeliveryDetailAsync(new FactorOrderOnDeliveryDetailCallerDto()
            {
                FactorId = factorId,
                ShopId = shopId,
                AuthorizeCall = authorizeCall
            });
        }

        protected override FactorOrderOnDeliveryDetail ToModel(FactorOrderOnDeliveryDetailDto x)
        {
            return new FactorOrderOnDeliveryDetail()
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
