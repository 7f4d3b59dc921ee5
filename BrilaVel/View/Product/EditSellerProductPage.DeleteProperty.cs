/*
 * Clears the chosen value of one product property when its delete button is tapped: the matching
 * view model entry is reset, the title label beside the button is blanked, and the page's list
 * copy is rebuilt before the list view refreshes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BrilaVel.Library;
using BrilaVel.ViewModel.Product;
using WelbeTra.Dto;
using WelbeTra.Dto.Product;
using WelbeTra.Dto.Seller;
using WelbeTra.Dto.Seller.Product;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DataTemplate = Xamarin.Forms.DataTemplate;

namespace BrilaVel.View.Product
{
    public partial class EditSellerProductPage : ContentPage
    {
        private void BtnDelProperty_OnClicked(object sender, EventArgs e)
        {
            try
            {
                // The button's automation id carries the property id, so each delete button maps
                // to one property.
                int propertyId = AppUtility.GetAutomationId<ImageButton>(sender);
                var productItemWithCatViewModel = LvProductItemWithCat.BindingContext as SellerProductItemWithCatViewModel;
                if (productItemWithCatViewModel == null) return;

                // Only the first entry with this property id is reset; if none matches, nothing
                // changes.
                var item = productItemWithCatViewModel.SellerProductItemWithCatDtoCollection.FirstOrDefault(x => x.PropertyId == propertyId);
                if (item == null)
                {
                    return;
                }

                item.PropertyItemId = null;
                item.PropertyItemTitle = "";
                
                // The label is looked up among the button's siblings, so this cast needs the
                // button's parent to be a StackLayout.
                var lblItemTitle = (Label) ((StackLayout) ((ImageButton) sender).Parent).Children.FirstOrDefault(x=>x.AutomationId== "LblItemTitleValue");
                if (lblItemTitle != null)
                {
                    lblItemTitle.Text = "";
                }

                _sellerProductItemWithCatDtos.Clear();
                // A new list copies the collection's current entries, so adding or removing
                // entries in one later leaves the other unchanged.
                _sellerProductItemWithCatDtos = new List<SellerProductItemWithCatDto>(productItemWithCatViewModel.SellerProductItemWithCatDtoCollection);
                
                RefreshProductItemWithCatListView();                
            }
            catch (Exception)
            {
            }
        }
    }
}
