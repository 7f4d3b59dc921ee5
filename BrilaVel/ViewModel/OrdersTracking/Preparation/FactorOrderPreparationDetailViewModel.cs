/*
 * Binds the lines of one order factor under preparation; FactorDetailViewModel does the loading,
 * while this class names the bound property, gives the service call and maps each DTO field to the
 * model.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BrilaVel.Library;
using BrilaVel.Model;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.OrdersTracking.Preparation
{
    /// <summary>
    /// The lines of one order factor under preparation.
    /// </summary>
    public class FactorOrderPreparationDetailViewModel : FactorDetailViewModel<FactorOrderPreparationDetailDto, FactorOrderPreparationDetail>
    {
        /// <summary>
        /// Building the caller DTO inside the lambda delays reading the shop Id and AuthorizeCall
        /// until the base runs the request after yielding. An Items list missing from the DTO is
        /// replaced by an empty one.
        /// </summary>
        public FactorOrderPreparationDetailViewModel(int factorId)
            : base(nameof(FactorOrderPreparationDetailCollection), () => App.ServiceManager.GetFactorOrderPreparationDetailAsync(new FactorOrderPreparationDetailCallerDto
                {
                    FactorId = factorId,
                    ShopId = AppUtility.GetActiveSellerSummery().Id,
                    AuthorizeCall = AppUtility.GetAuthorizeCall()
                }),
                x => new FactorOrderPreparationDetail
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
        /// Returns the base's current instance on every read, so when the base swaps it and
        /// notifies this name, bindings switch to the new one.
        /// </summary>
        public ObservableCollection<FactorOrderPreparationDetail> FactorOrderPreparationDetailCollection => Collection;
    }
}
