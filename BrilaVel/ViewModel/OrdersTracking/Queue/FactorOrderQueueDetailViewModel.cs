using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BrilaVel.Library;
using BrilaVel.Model;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.OrdersTracking.Queue
{
    /// <summary>
    /// The lines of one order factor waiting for confirmation, with the seller's local edits to
    /// availability and notes. The page sends those edits when the factor is confirmed.
    /// </summary>
    public class FactorOrderQueueDetailViewModel : FactorDetailViewModel<FactorOrderQueueDetailDto, FactorOrderQueueDetail>
    {
        public FactorOrderQueueDetailViewModel(int factorId)
            : base(nameof(FactorOrderQueueDetailCollection), () => App.ServiceManager.GetFactorOrderQueueDetailAsync(new FactorOrderQueueDetailCallerDto
                {
                    FactorId = factorId,
                    ShopId = AppUtility.GetActiveSellerSummery().Id,
                    AuthorizeCall = AppUtility.GetAuthorizeCall()
                }),
                x => new FactorOrderQueueDetail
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
                    SupportDescription = x.SupportDescription,
                    IsEditable = x.IsEditable,
                    IsAvailable = x.IsAvailable
                })
        {
        }

        public ObservableCollection<FactorOrderQueueDetail> FactorOrderQueueDetailCollection => Collection;

        /// <summary>
        /// Gives every line the same availability and rebuilds the collection around the same
        /// line objects.
        /// </summary>
        public void ChangeAvailable(bool available)
        {
            var factorOrderQueueDetails = Collection.ToList();

            factorOrderQueueDetails.ForEach(x => x.IsAvailable = available);

            Collection = new ObservableCollection<FactorOrderQueueDetail>(factorOrderQueueDetails);

            RaiseLoadDataCompleted();
        }

        /// <summary>
        /// Only the first line with a matching Id changes; an unknown Id changes nothing.
        /// </summary>
        public void ChangeDescription(int id, string desc)
        {
            var factorOrderQueueDetails = Collection.ToList();

            var line = factorOrderQueueDetails.Find(x => x.Id == id);
            if (line == null)
                return;

            line.Description = desc;

            Collection = new ObservableCollection<FactorOrderQueueDetail>(factorOrderQueueDetails);

            RaiseLoadDataCompleted();
        }
    }
}
