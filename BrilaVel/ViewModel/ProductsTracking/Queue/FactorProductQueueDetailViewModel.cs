/*
 * Loads the queue detail lines for one factor id, converts each server DTO into a
 * FactorProductQueueDetail model and exposes them as a bindable collection. The constructor fires
 * an unawaited async load. After yielding, the load builds its request from the active seller's
 * shop id, the authorization value and the factor id; on success it replaces the collection and
 * LoadDataCompleted reports the count. ChangeAvailable and ChangeDescription edit the loaded
 * models, then rebuild the collection from them and raise LoadDataCompleted again. Every path that
 * changes data therefore ends with a new collection instance and a PropertyChanged notification.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Acr.UserDialogs;
using BrilaVel.Model;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;

namespace BrilaVel.ViewModel.ProductsTracking.Queue
{
    public class FactorProductQueueDetailViewModel : INotifyPropertyChanged
    {
        #region fields

        /// <summary>
        /// Raised after the initial load and again after each edit, always carrying the full line
        /// count, not a delta.
        /// </summary>
        public event EventHandler<int> LoadDataCompleted;
        private ObservableCollection<FactorProductQueueDetail> _factorProductQueueDetailCollection =
            new ObservableCollection<FactorProductQueueDetail>();
        #endregion

        #region Ctor

        public FactorProductQueueDetailViewModel(int factorId)
        {
            // Placeholder so bindings have a non-null list until the load replaces it.
            FactorProductQueueDetailCollection = new Library.ObservableRangeCollection<FactorProductQueueDetail>();

            // The factor id is used only to build the request; it is not stored, so the view model
            // cannot reload by itself.
            GetDataFromServer(factorId);
        }

        #endregion

        #region Collection

        public ObservableCollection<FactorProductQueueDetail> FactorProductQueueDetailCollection
        {
            get => _factorProductQueueDetailCollection;
            set
            {
                _factorProductQueueDetailCollection = value;
                OnPropertyChanged("FactorProductQueueDetailCollection");
            }
        }
        #endregion

        #region INotifyPropertyChanged Members Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Data From Server

        private async void GetDataFromServer(int factorId)
        {
            // Yields first, so LoadDataCompleted comes after the page has subscribed.
            await Task.Yield();
            var dialog = Library.AppUtility.GetDialog();

            // Needs an active seller summary, because its Id is read directly; FactorId selects
            // which factor's lines are returned.
            var factorProductQueueDetailCallerDto = new FactorProductQueueDetailCallerDto()
            {
                ShopId = Library.AppUtility.GetActiveSellerSummery().Id,
                AuthorizeCall = Library.AppUtility.GetAuthorizeCall(),
                FactorId = factorId
            };

            var progressDialog = dialog.Loading(title: "بارگذاری..");
            var result = await App.ServiceManager.GetFactorProductQueueDetailAsync(factorProductQueueDetailCallerDto);
            progressDialog?.Hide(); progressDialog?.Dispose();

            // A null result or a false Status leaves the placeholder collection and raises no
            // event.
            if (result == null || !result.Status)
                return;

            // The DTOs are deserialized as an ObservableCollection, but they are only enumerated
            // by the mapping below.
            var factorProductQueueDetailDtos = Library.AppUtility.Deserialize<ObservableCollection<FactorProductQueueDetailDto>>(result.ReturnData.ToString());

            // Each DTO maps to one model with the same values. A field added to either type must
            // also be added here, or it stays at its default.
            var factorProductQueueDetails = (from x in factorProductQueueDetailDtos
                                             select new FactorProductQueueDetail()
                                             {
                                                 Name = x.Name,
                                                 FactorId = x.FactorId,
                                                 Count = x.Count,
                                                 CountSupplied = x.CountSupplied,
                                                 Description = x.Description,
                                                 CustomerDescription = x.CustomerDescription,
                                                 SupportDescription = x.SupportDescription,
                                                 Id = x.Id,
                                                 Image = x.Image,
                                                 IsAvailable = x.IsAvailable,
                                                 IsEditable = x.IsEditable,
                                                 Items = x.Items,
                                                 Price = x.Price,
                                                 Fie = x.Fie,
                                                 Score = x.Score,
                                                 ProductId = x.ProductId

                                             }).ToList();

            // Replaced rather than filled, so the setter raises PropertyChanged.
            FactorProductQueueDetailCollection = new ObservableCollection<FactorProductQueueDetail>(factorProductQueueDetails);

            LoadDataCompleted?.Invoke(this, factorProductQueueDetails.Count);
        }
        #endregion

        #region Event Caller

        public void ChangeAvailable(bool available)
        {
            // ToList copies the references, so the ForEach below changes the same model objects
            // the old collection held.
            var factorProductQueueDetail = FactorProductQueueDetailCollection.ToList();

            factorProductQueueDetail.ForEach(x => x.IsAvailable = available);

            // The collection is rebuilt from the edited items so the setter notifies bindings of
            // the change. For example, 4 lines set to false all end false and LoadDataCompleted
            // reports 4.
            FactorProductQueueDetailCollection = new ObservableCollection<FactorProductQueueDetail>(factorProductQueueDetail);

            LoadDataCompleted?.Invoke(this, factorProductQueueDetail.Count);
        }

        public void ChangeDescription(int id, string desc)
        {
            var factorProductQueueDetail = FactorProductQueueDetailCollection.ToList();

            // Find returns the first line with a matching Id, and only that line changes. The id
            // must be present, because the result is dereferenced directly.
            factorProductQueueDetail.Find(x => x.Id == id).Description = desc;

            FactorProductQueueDetailCollection = new ObservableCollection<FactorProductQueueDetail>(factorProductQueueDetail);

            LoadDataCompleted?.Invoke(this, factorProductQueueDetail.Count);
        }


        /// <summary>
        /// CallerMemberName fills in the caller's name when no name is passed; the setter passes
        /// its name as a string.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion


    }


}
