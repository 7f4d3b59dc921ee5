using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BrilaVel.Library;
using WelbeTra.Dto.Common;

namespace BrilaVel.ViewModel.ProductsTracking
{
    /// <summary>
    /// Loads the lines of one product factor of a stage for the active shop and raises
    /// LoadDataCompleted with their number. Each stage gives its service call and maps its DTO to
    /// its model.
    /// </summary>
    public class FactorProductDetailViewModel<TDto, TModel>
    {
        #region fields

        public event EventHandler<int> LoadDataCompleted;

        #endregion

        #region Ctor

        protected FactorProductDetailViewModel(Func<Task<ResultValue>> getDetail, Func<TDto, TModel> map)
        {
            // Not awaited: the lines and the event arrive after the page has subscribed.
            GetDataFromServer(getDetail, map);
        }

        #endregion

        #region Collection

        protected ObservableRangeCollection<TModel> Collection { get; } = new ObservableRangeCollection<TModel>();

        #endregion

        #region Data From Server

        private async void GetDataFromServer(Func<Task<ResultValue>> getDetail, Func<TDto, TModel> map)
        {
            var dialog = AppUtility.GetDialog();

            var progressDialog = dialog.Loading(title: "بارگذاری..");
            var result = await getDetail();
            progressDialog?.Hide(); progressDialog?.Dispose();

            if (result == null || !result.Status)
                return;

            var lines = AppUtility.Deserialize<List<TDto>>(result.ReturnData.ToString()).Select(map).ToList();
            Collection.AddRange(lines);

            LoadDataCompleted?.Invoke(this, lines.Count);
        }

        #endregion
    }
}
