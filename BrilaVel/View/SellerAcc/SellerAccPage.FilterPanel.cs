/*
 * Keeps the seller account page's filter panel state as bindable flags, so the page's bindings can
 * follow them. Tapping the open button sets IsFilterPanelOpen to true, and tapping the overlay
 * sets it back to false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syncfusion.ListView.XForms;
using BrilaVel.Model;
using WelbeTra.Dto.Seller;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.SellerAcc {
  public partial class SellerAccPage : ContentPage {
    #region Properties

    /// <summary>
    /// Backed by a BindableProperty so bound views update when it changes; with no default given,
    /// the panel starts closed (false).
    /// </summary>
    public static readonly BindableProperty IsFilterPanelOpenProperty = BindableProperty.Create(nameof(IsFilterPanelOpen), typeof(bool), typeof(bool));
    public bool IsFilterPanelOpen {
      get {
        return (bool)GetValue(IsFilterPanelOpenProperty);
      }
      set {
        SetValue(IsFilterPanelOpenProperty, value);
      }
    }

    /// <summary>
    /// A bindable flag for product loading, with a default of false.
    /// </summary>
    public static readonly BindableProperty IsLoadingProductsProperty = BindableProperty.Create(nameof(IsLoadingProducts), typeof(bool), typeof(bool));
    public bool IsLoadingProducts {
      get {
        return (bool)GetValue(IsLoadingProductsProperty);
      }
      set {
        SetValue(IsLoadingProductsProperty, value);
      }
    }

    #endregion Properties

    #region Event

    private void OpenFilterButton_Tapped(object sender, EventArgs e) {
      IsFilterPanelOpen = true;
    }

    /// <summary>
    /// Tapping the overlay behind the panel closes it.
    /// </summary>
    private void FilterPanelOverlay_Tapped(object sender, EventArgs e) {
      IsFilterPanelOpen = false;
    }

    #endregion Event

  }
}
