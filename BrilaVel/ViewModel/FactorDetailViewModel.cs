using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using BrilaVel.Library;
using WelbeTra.Dto.Common;

namespace BrilaVel.ViewModel
{
    /// <summary>
    /// Loads the lines of one factor of a stage for the active shop and raises LoadDataCompleted
    /// with their number. Each stage gives its collection's name, its service call and maps its
    /// DTO to its model.
    /// </summary>
    public class FactorDetailViewModel<TDto, TModel> : INotifyPropertyChanged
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
        protected FactorDetailViewModel(string collectionName, Func<Task<ResultValue>> getDetail, Func<TDto, TModel> map)
        {
            _collectionName = collectionName;

            // Not awaited; the load yields first, so the event comes after the page has subscribed.
            GetDataFromServer(getDetail, map);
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

        #region Data From Server

        private async void GetDataFromServer(Func<Task<ResultValue>> getDetail, Func<TDto, TModel> map)
        {
            await Task.Yield();
            var dialog = AppUtility.GetDialog();

            var progressDialog = dialog.Loading(title: "بارگذاری..");
            var result = await getDetail();
            progressDialog?.Hide(); progressDialog?.Dispose();

            // A null result or a failed Status keeps the current collection and raises no event.
            if (result == null || !result.Status)
                return;

            Collection = new ObservableCollection<TModel>(AppUtility.Deserialize<List<TDto>>(result.ReturnData.ToString()).Select(map));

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
