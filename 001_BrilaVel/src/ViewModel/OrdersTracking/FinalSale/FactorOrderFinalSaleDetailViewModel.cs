using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using BrilaVel.Model;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.OrdersTracking.FinalSale
{
    /// <summary>
    /// The lines of one finally sold order factor.
    /// </summary>
    public class FactorOrderFinalSaleDetailViewModel : FactorOrderDetailViewModel<FactorOrderFinalSaleDetailDto, FactorOrderFinalSaleDetail>
    {
        public FactorOrderFinalSaleDetailViewModel(int factorId) : base(factorId, nameof(FactorOrderFinalSaleDetailCollection))
        {
        }

        public ObservableCollection<FactorOrderFinalSaleDetail> FactorOrderFinalSaleDetailCollection => Collection;

        protected override Task<ResultValue> GetDetailAsync(int factorId, int shopId, AuthorizeCall authorizeCall)
        {
            return App.ServiceManager.GetFactorOrderFinalSaleDetailAsync(new FactorOrderFinalSaleDetailCallerDto()
            {
                FactorId = factorId,
                ShopId = shopId,
                AuthorizeCall = authorizeCall
            });
        }

        protected override FactorOrderFinalSaleDetail ToModel(FactorOrderFinalSaleDetailDto x)
        {
            return new FactorOrderFinalSaleDetail()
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
