/*
 * Shows a searchable list of SearchData items and returns the one the user taps. Typing or
 * pressing the image button filters by a case-sensitive substring of Name, and blank text restores
 * the full list. A tap raises SearchCompleted with Status true and then pops the page, so
 * subscribers must attach beforehand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using BrilaVel.Library;
using BrilaVel.Model;

namespace BrilaVel.View
{
    public partial class SearchPage
    {
        /// <summary>
        /// The unfiltered list; filtering builds new lists from it and never changes it.
        /// </summary>
        private readonly List<SearchData> _searchDatas;
        public SearchPage(List<SearchData> searchDatas)
        {
            InitializeComponent();
            _searchDatas = searchDatas;
            RefreshList();
        }

        public event EventHandler<SearchResult<SearchData>> SearchCompleted; 

        private void RefreshList()
        {
            LvShop.BindingContext = _searchDatas;
            LvShop.ItemsSource = _searchDatas;
        }

        private void FilterData(List<SearchData> searchDatas)
        {
            LvShop.BindingContext = searchDatas;
            LvShop.ItemsSource = searchDatas;
        }

        private void OnSearchCompleted(SearchData searchData)
        {
            var result = new SearchResult<SearchData>
            {
                Result = searchData,
                Status = true
            };
            // With no subscriber, the selection is simply dropped.
            SearchCompleted?.Invoke(this,result);
        }

        private void ImageButton_OnClicked(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(TxtSearch.Text))
            {
                RefreshList();
                return;
            }

            // For example, "ca" keeps "cafe" but not "Cafe".
            var searchDatas = _searchDatas.Where(x => x.Name.Contains(TxtSearch.Text)).ToList();
            FilterData(searchDatas);

        }

        private void LvShop_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item == null)
            {
                return;
            }

            // The cast holds because both binding methods set only SearchData lists as
            // ItemsSource.
            var searchData = (SearchData) e.Item;
            OnSearchCompleted(searchData);
            AppUtility.PopPage(this);
            
        }

        private void TxtSearch_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(TxtSearch.Text))
            {
                RefreshList();
                return;
            }

            var searchDatas = _searchDatas.Where(x => x.Name.Contains(TxtSearch.Text)).ToList();
            FilterData(searchDatas);
        }

        private void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
            // Leaves without raising SearchCompleted.
            AppUtility.PopPage(this);
        }
    }
}
