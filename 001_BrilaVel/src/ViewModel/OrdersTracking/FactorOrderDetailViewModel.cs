using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Acr.UserDialogs;
using BrilaVel.Library;
using WelbeTra.Dto.Common;

namespace BrilaVel.ViewModel.OrdersTracking
{
    /// <summary>
    /// Loads the lines of one order factor of the active shop into the stage's model. Each stage
    /// names its service call, its mapping and its collection.
    /// </summary>
    public abstract class FactorOrderDetailViewModel<TDto, TModel> : INotifyPropertyChanged
    {
        #region fields

        public event EventHandler<int> LoadDataCompleted;
        private readonly string _collectionName;
        private ObservableCollection<TModel> _collection = new ObservableCollection<TModel>();

        #endregion

        #region Ctor

        /// <summary>
        /// collectionName is the stage's collection property, which the page's XAML binds.
        /// </summary>
        protected FactorOrderDetailViewModel(int factorId, string collectionName)
        {
            _collectionName = collectionName;

            // Not awaited. Until the server answers, the collection is empty.
            GetDataFromServer(factorId);
        }

        #endregion

        #region Collection

        protected ObservableCollection<TModel> Collection
        {
            get => _collection;
            set
            {
                _collection = value;
                OnPropertyChanged(_collectionName);
            }
        }

        #endregion

        #region INotifyPropertyChanged Members Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Stage

        protected abstract Task<ResultValue> GetDetailAsync(int factorId, int shopId, AuthorizeCall authorizeCall);

        /// <summary>
        /// Copies one DTO into the model field by field. Items must never be null: the model's
        /// ItemsStr joins it.
        /// </summary>
        protected abstract TModel ToModel(TDto dto);

        #endregion

        #region Data From Server

        private async void GetDataFromServer(int factorId)
        {
            var dialog = AppUtility.GetDialog();

            var progressDialog = dialog.Loading(title: "بارگذاری..");
            var detailResult = await GetDetailAsync(factorId, AppUtility.GetActiveSellerSummery().Id, AppUtility.GetAuthorizeCall());
            progressDialog?.Hide(); progressDialog?.Dispose();

            // A null result or a failed Status keeps the current collection and raises no event.
            if (detailResult == null || !detailResult.Status)
                return;

            var detailList = AppUtility.Deserialize<List<TDto>>(detailResult.ReturnData.ToString());

            Collection = new ObservableCollection<TModel>(detailList.Select(ToModel));

            RaiseLoadDataCompleted();
        }

        #endregion

        #region Event Caller

        protected void RaiseLoadDataCompleted()
        {
            LoadDataCompleted?.Invoke(this, Collection.Count);
        }

        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
