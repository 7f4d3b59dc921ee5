/*
 * Binds the lines of one finally sold order factor, leaving the load to FactorDetailViewModel and
 * giving it the service call, the bound property's name and a field-by-field mapping.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BrilaVel.Library;
using BrilaVel.Model;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.OrdersTracking.FinalSale
{
    /// <summary>
    /// The lines of one finally sold order factor.
    /// </summary>
    public class FactorOrderFinalSaleDetailViewModel : FactorDetailViewModel<FactorOrderFinalSaleDetailDto, FactorOrderFinalSaleDetail>
    {
        /// <summary>
        /// The lambda defers building the caller DTO, so the active shop and AuthorizeCall are
        /// taken at request time, after the base has yielded. Items falls back to an empty list
        /// when the DTO has none.
        /// </summary>
        public FactorOrderFinalSaleDetailViewModel(int factorId)
            : base(nameof(FactorOrderFinalSaleDetailCollection), () => App.ServiceManager.GetFactorOrderFinalSaleDetailAsync(new FactorOrderFinalSaleDetailCallerDto
                {
                    FactorId = factorId,
                    ShopId = AppUtility.GetActiveSellerSummery().Id,
                    AuthorizeCall = AppUtility.GetAuthorizeCall()
                }),
                x => new FactorOrderFinalSaleDetail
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
        /// Expression-bodied so each read returns whatever instance the base currently holds; the
        /// base notifies this exact name when it swaps the collection.
        /// </summary>
        public ObservableCollection<FactorOrderFinalSaleDetail> FactorOrderFinalSaleDetailCollection => Collection;
    }
}
