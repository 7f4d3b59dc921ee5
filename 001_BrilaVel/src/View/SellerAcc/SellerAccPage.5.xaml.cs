using System;
using System.Collections.Generic;
using System.Linq;
using Syncfusion.ListView.XForms;
using BrilaVel.Api;
using BrilaVel.Model;
using WelbeTra.Dto.Seller;
using Syncfusion.SfPopupLayout.XForms.Enums;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.SellerAcc {
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class SellerAccPage : ContentPage {
    public SellerAccPage() {
      InitializeComponent();
      // The call is not awaited, so the page appears before the balance arrives.
      _ = GetSellerAccBalance();
    }

    #region Methodes

    private async System.Threading.Tasks.Task GetSellerAccBalance() {
      ResultModel apiRslt = await Seller.SaleGeneralRequestGet();
      if (apiRslt.IsSuccess) {
        SellerAccDto dto = apiRslt.Deserialize<SellerAccDto>();
        // Formats with thousands separators and no decimals, for example 1234567 becomes
        // "1,234,567" followed by the rial label.
        this.RemainingValue.Text = dto.Balance.ToString("#,0") + ' ' + AppHelpers.Rial;
      } else {
        this.RemainingValue.Text = "- - -";
      }
    }

    #endregion Methodes

    #region Properties

    public static readonly BindableProperty IsFilterPanelOpenProperty = BindableProperty.Create(nameof(IsFilterPanelOpen), typeof(bool), typeof(bool));
    public bool IsFilterPanelOpen {
      get {
        return (bool)GetValue(IsFilterPanelOpenProperty);
      }
      set {
        SetValue(IsFilterPanelOpenProperty, value);
      }
    }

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

    private void FilterPanelOverlay_Tapped(object sender, EventArgs e) {
      IsFilterPanelOpen = false;
    }

    /// <summary>
    /// بازیابی مجدد سفارشهای دردسترس
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void FilterButton_Tapped(object sender, EventArgs e) {
      // Without a connection the filter panel stays open and the loading flag is left unchanged.
      if (!App.IsConnectedToInternet) {
        AppHelpers.ShowMessage(AppResource.InternetConnectionCheck, isUserDialogs: true);
        return;
      }

      IsFilterPanelOpen = false;
      IsLoadingProducts = true;
      // With no start date picked, the query spans the Persian years 1900 to 2050, so every entry
      // is requested. Both bounds are sent as Gregorian strings.
      var gregorianStartDate = "1900/1/1".ToDateTimePersian().Value.ToGregorianString();
      var gregorianEndDate = "2050/1/1".ToDateTimePersian().Value.ToGregorianString();
      // Only the start picker's text is checked. Once a start date is chosen, the end picker's
      // text is parsed too and takes the place of the wide default.
      if (this.StartDatePicker.SelectedText.Length != 0) {
        gregorianStartDate = this.StartDatePicker.SelectedText.ToDateTimePersian().Value.ToGregorianString();
        gregorianEndDate = this.EndDatePicker.SelectedText.ToDateTimePersian().Value.ToGregorianString();
      }
      ResultModel apiRslt = await Seller.Kardexes(gregorianStartDate, gregorianEndDate, App.IsConnectedToInternet);
      if (apiRslt.IsSuccess) {
        // Each entry gets Row 1..n in the order the server returned it, then the list is sorted by
        // Row descending, so the last entry returned shows first. With three entries returned A,
        // B, C, the rows are 1, 2, 3 and the grid shows C, B, A.
        List<AccKardexItemDto> dtos = apiRslt.Deserialize<List<AccKardexItemDto>>().Select((b, i) => {
          b.Row = ++i;
          return b;
        }).OrderByDescending(a => a.Row).ToList();
        this.ProductGrid.ItemsSource = dtos;
      }
      // This runs whether or not the request succeeded. On failure the grid keeps whatever it
      // showed before.
      IsLoadingProducts = false;
    }

    /// <summary>
    /// حالت خالی لیست
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ProductGrid_EmptyViewNeeded(object sender, EmptyViewNeededEventArgs e) {
      e.RowType = GridItemType.Empty;
      e.ViewFactory = new Func<DataTemplate>(() => {
        return new DataTemplate(() => new EmptyView(AppResource.Card5,
                                                            "EmptyBasket.svg",
                                                            "غربالگری های جدید",
                                                            () => {
                                                              // The empty-state action reopens the date filter
                                                              // panel.
                                                              this.IsFilterPanelOpen = true;
                                                            }));
      });
    }

    #endregion Event

  }
}
