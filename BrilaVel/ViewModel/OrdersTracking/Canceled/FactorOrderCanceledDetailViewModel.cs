/*
 * Binds the lines of one canceled order factor; FactorDetailViewModel runs the load, and this
 * class supplies the request and copies each DTO field onto the model one to one.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BrilaVel.Library;
using BrilaVel.Model;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.OrdersTracking.Canceled
{
    /// <summary>
    /// The lines of one canceled order factor.
    /// </summary>
    public class FactorOrderCanceledDetailViewModel : FactorDetailViewModel<FactorOrderCanceledDetailDto, FactorOrderCanceledDetail>
    {
        /// <summary>
        /// The request DTO is built inside the lambda, so the shop Id and AuthorizeCall are read
        /// when the base calls it after yielding, not when this constructor runs. A null Items list
        /// from the service becomes an empty one.
        /// </summary>
        public FactorOrderCanceledDetailViewModel(int factorId)
            : base(nameof(FactorOrderCanceledDetailCollection), () => App.ServiceManager.GetFactorOrderCanceledDetailAsync(new FactorOrderCanceledDetailCallerDto
                {
                    FactorId = factorId,
                    ShopId = AppUtility.GetActiveSellerSummery().Id,
                    AuthorizeCall = AppUtility.GetAuthorizeCall()
                }),
                x => new FactorOrderCanceledDetail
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
                })
        {
        }

        /// <summary>
        /// Re-reads the base collection on every get, so when the base replaces it and notifies
        /// this name, bindings pick up the new instance.
        /// </summary>
        public ObservableCollection<FactorOrderCanceledDetail> FactorOrderCanceledDetailCollection => Collection;
    }
}
