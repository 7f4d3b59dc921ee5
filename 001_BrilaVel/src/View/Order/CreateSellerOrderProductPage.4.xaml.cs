using System;
using Xamarin.Forms;
using ListView = Syncfusion.ListView.XForms.SfListView;
using BrilaVel.ViewModel.Order;
using WelbeTra.Dto.Seller;
using FFImageLoading.Forms;

namespace BrilaVel.View.Order
{
    public partial class CreateSellerOrderProductPage : ContentPage
    {
        /// <summary>
        /// Optional title and callback; a null title keeps the view model's default, and onSearch
        /// is handed to the view model unchanged.
        /// </summary>
        public CreateSellerOrderProductPage(String? title = null,
                                            Action<CreateOrderProductItemSellerDto>? onSearch = null)
        {
            InitializeComponent();
            var vm                = new CreateSellerOrderProductPageViewModel(onSearch);
            BindingContext        = vm;
            // Set after BindingContext so the bound title shows the override.
            vm.Title              = title ?? vm.Title;
            this.GridView.ItemTapped += vm.OnProductTapped;
        }

        // Hide keyboard when user scrolls the list
        private void ListView_Scrolled(object? sender, Syncfusion.ListView.XForms.ItemScrolledEventArgs e)
        {
            // Unfocusing the search box dismisses the keyboard.
            TxtSearch.Unfocus();
        }
    }
}
