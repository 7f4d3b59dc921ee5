/*
 * Binds the lines of one order factor on delivery, handing FactorDetailViewModel the request, the
 * property name to notify and a one-to-one copy of each DTO into the model.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BrilaVel.Library;
using BrilaVel.Model;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.OrdersTracking.OnDelivery
{
    /// <summary>
    /// The lines of one order factor on delivery.
    /// </summary>
    public class FactorOrderOnDeliveryDetailViewModel : FactorDetailViewModel<FactorOrderOnDeliveryDetailDto, FactorOrderOnDeliveryDetail>
    {
        /// <summary>
        /// Nothing is sent here: the base invokes this lambda after yielding, and only then are the
        /// shop Id and AuthorizeCall read. Lines without Items get an empty list instead of null.
        /// </summary>
        public FactorOrderOnDeliveryDetailViewModel(int factorId)
            : base(nameof(FactorOrderOnDeliveryDetailCollection), () => App.ServiceManager.GetFactorOrderOnDeliveryDetailAsync(new FactorOrderOnDeliveryDetailCallerDto
                {
                    FactorId = factorId,
                    ShopId = AppUtility.GetActiveSellerSummery().Id,
                    AuthorizeCall = AppUtility.GetAuthorizeCall()
                }),
                x => new FactorOrderOnDeliveryDetail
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
        /// Reads the base collection each time, so bindings see the new instance after the base
        /// replaces it and raises PropertyChanged under this name.
        /// </summary>
        public ObservableCollection<FactorOrderOnDeliveryDetail> FactorOrderOnDeliveryDetailCollection => Collection;
    }
}
