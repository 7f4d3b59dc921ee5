/*
 * Lists a seller's products in a Syncfusion list, narrowed by a category list and by a search
 * object that a modal filter page edits and hands back. Every reload goes through RefreshProduct,
 * which copies the chosen category's id into that shared search object and binds a fresh
 * SellerProductsViewModel built from it. Each time the page appears it asks the service for
 * per-status product counts and writes them into the header labels. A row's status button stores
 * that row's product id; the action sheet choice then either sends an availability change and
 * reloads on success, or shows a notice. Tapping a row or its image opens the product's edit page.
 */
using Acr.UserDialogs;
using BrilaVel.Library;
using BrilaVel.Model.Products;
using BrilaVel.ViewModel.Product;
using WelbeTra.Dto.Seller;
using WelbeTra.Dto.Seller.Product;
using WelbeTra.Enum;
using Syncfusion.ListView.XForms;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ItemTappedEventArgs = Syncfusion.ListView.XForms.ItemTappedEventArgs;

namespace BrilaVel.View.Product
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SellerProductsPage : ContentPage
    {
        /// <summary>
        /// The one search object shared by the filter page, HasFilter and RefreshProduct; a
        /// committed filter replaces it outright, and its CatId is rewritten on every reload.
        /// </summary>
        private ProductSearchForSellerDto _productSearchForSeller=new ProductSearchForSellerDto();

        /// <summary>
        /// Null means no category is chosen, so the search goes out with a null CatId.
        /// </summary>
        SellerProductCatsDto _selectedCat=null;

        /// <summary>
        /// The product of the row whose status button was tapped last; the action sheet's choices act on it.
        /// </summary>
        private int _statusProductId;
        #region Constructor

        /// <summary>
        /// InitializeComponent must run first so the named controls exist; the product template is
        /// set before the first RefreshProduct binds the list with the empty search.
        /// </summary>
        public SellerProductsPage()
        {
            InitializeComponent();
            InitCatTemplates();
            LvSellerProduct.ItemTemplate = new DataTemplate(CreateProductItemCell);
            RefreshProduct();
        }

        #endregion

        #region Event Methods

        /// <summary>
        /// The counts are reloaded on every appearance, so returning from an edit or create page
        /// updates the header.
        /// </summary>
        protected override void OnAppearing()
        {
            AppUtility.CheckNetAndPopPage(this);
            RefreshProductStatus();
            base.OnAppearing();
        }

        /// <summary>
        /// The loading dialog is closed before the result is checked; a null response or a false
        /// Status returns quietly and leaves the labels as they were.
        /// </summary>
        private async void RefreshProductStatus()
        {
            IUserDialogs dlg = AppUtility.GetDialog();
            var caller = new StatusProductWithSellerCaller() { AuthorizeCall = AppUtility.GetAuthorizeCall(), SellerId = AppUtility.GetActiveSellerSummery().Id, };
            var progressDialog = dlg.Loading("بارگذاری..");
            var data = await App.ServiceManager.GetStatusProductWithSellerAsync(caller);
            progressDialog?.Hide();
            progressDialog?.Dispose();
            if (data == null||!data.Status)
            {
                return;
            }

            // ReturnData arrives untyped and is turned back into the counts object through its
            // string form.
            StatusProductWithSellerDto converted = AppUtility.Deserialize<StatusProductWithSellerDto>(data.ReturnData.ToString());
            LblPageTitle.Text = $"محصولات ({converted.CountAll})";
            LblCountActive.Text = $"موجود :{converted.CountActive}";
            LblCountInactive.Text = $"غیر فعال :{converted.CountDeactive}";
            LblCountEndBuild.Text = $"توقف تولید :{converted.CountEndBuild}";
            LblCountEndInventory.Text = $"ناموجود :{converted.CountEndInventory}";
        }

        /// <summary>
        /// The icon is assigned back to Source after its colour is changed.
        /// </summary>
        private void CheckFilterIcon()
        {
            var icon = (FontImageSource)BtnFilterProduct.Source;
            icon.Color = HasFilter() ? Color.Red : Color.Black;
            BtnFilterProduct.Source = icon;
        }

        /// <summary>
        /// CatId is left out on purpose, since the category comes from the list rather than the
        /// filter page; a Title of only spaces counts as empty, so a search holding just "  "
        /// reports no filter.
        /// </summary>
        private bool HasFilter()
        {
            
            
            if (_productSearchForSeller.IsActive == null &&
                string.IsNullOrWhiteSpace(_productSearchForSeller.Title)
                && _productSearchForSeller.IsEndBuild == null && _productSearchForSeller.IsEndInventory == null&&_productSearchForSeller.Special==null)
            {

                return false;
            }

            return true;
        }

        /// <summary>
        /// The same search instance goes into the view model, so whatever the filter page changes
        /// is what the next reload uses.
        /// </summary>
        private void RefreshProduct()
        {
            _productSearchForSeller.CatId = _selectedCat?.Id;
            var productsViewModel = new SellerProductsViewModel(_productSearchForSeller);
            LvSellerProduct.BindingContext = productsViewModel;
        }

      
        private void LvSellerProductCat_OnSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            // Only the first added item is used; a deselection carries none and clears the
            // category.
            _selectedCat = (SellerProductCatsDto)e.AddedItems.FirstOrDefault();
           
            RefreshProduct();
        }

        private void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
            AppUtility.PopPage(this);
        }

        #endregion

        /// <summary>
        /// The tapped button's AutomationId holds the row's product id; dismissing the sheet
        /// returns a value that matches no case, so nothing happens.
        /// </summary>
        private async void BtnChangeProductStatus_OnClicked(object sender, EventArgs e)
        {
           
            _statusProductId = AppUtility.GetAutomationId<Button>(sender);
            switch (await DisplayActionSheet("عملیات", null, null, "اضافه کردن به گروه تخفیف ها", "توقف تولید", "ناموجود"))
            {
                case "اضافه کردن به گروه تخفیف ها":ChangeSelectedItemsSpecialStatus();break;
                case "توقف تولید": ChangeSelectedItemsProductStatus(1);break;
                case "ناموجود": ChangeSelectedItemsProductStatus(2);break;
            }

        }

        /// <summary>
        /// The service has no call for the discount groups yet, so the seller is told it is coming.
        /// </summary>
        private void ChangeSelectedItemsSpecialStatus()
        {
            AppUtility.GetDialog().Toast("به زودی");
        }

        /// <summary>
        /// Sends the action sheet's code as the mode for the tapped row's product: 1 stops its
        /// production, 2 marks it unavailable. The list reloads when the server accepts.
        /// </summary>
        private async void ChangeSelectedItemsProductStatus(int status)
        {
            var dialog = AppUtility.GetDialog();
            // The int is cast straight to ChangeAvailableSellerProductMode, so the codes 1 and 2
            // from the action sheet must line up with that enum's values.
            var caller = new ChangeAvailableSellerProductCallerDto
            {
                AuthorizeCall = AppUtility.GetAuthorizeCall(),
                ProductId = _statusProductId,
                ChangeAvailableSellerProduct = (ChangeAvailableSellerProductMode)status
            };

            var progressDialog = dialog.Loading("بارگذاری..");
            var result = await App.ServiceManager.ChangeAvailableSellerProductAsync(caller);
            progressDialog?.Hide();
            progressDialog?.Dispose();

            // A null result means no reply came back, which gets a connection-error toast.
            if (result == null)
            {
                dialog.Toast("خطا در ارتباط با سرور");
                return;
            }

            // The server's messages are shown whether or not it accepted the change.
            dialog.Toast(result.Messages);
            if (result.Status)
                RefreshProduct();
        }

        private void BtnFilter_OnClicked(object sender, EventArgs e)
        {
            // The filter page gets the current search object and reports the committed one through
            // CommitFilter.
            var pageFilter=new SellerProductFilterPage(_productSearchForSeller);
            pageFilter.CommitFilter += SellerProductFilterPage_CommitFilter;
            Navigation.PushModalAsync(pageFilter);
            
        }

        /// <summary>
        /// The icon colour is updated before the reload, and RefreshProduct then re-applies the
        /// selected category to the new search object.
        /// </summary>
        private void SellerProductFilterPage_CommitFilter(object sender, ProductSearchForSellerDto e)
        {
            _productSearchForSeller = e;
            CheckFilterIcon();
            RefreshProduct();
        }

        /// <summary>
        /// e is the number of loaded categories; when there is at least one, the first is selected,
        /// for example index 0 of three.
        /// </summary>
        private void SellerProductCatsViewModel_OnLoadDataCompleted(object sender, int e)
        {
            try
            {
                var viewModel = (SellerProductCatsViewModel) LvSellerProductCat.BindingContext;
                if (e > 0)
                    LvSellerProductCat.SelectedItem = viewModel.SellerProductCatsDtoCollection[0];
            }
            catch
            {
            }
        }

        /// <summary>
        /// The image's AutomationId carries the product id, which is looked up in the bound view
        /// model's collection; an id not found there opens nothing.
        /// </summary>
        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            int id = AppUtility.GetAutomationId<FFImageLoading.Forms.CachedImage>(sender);
            var data = ((SellerProductsViewModel)LvSellerProduct.BindingContext)?.ProductSearchDtoCollection.FirstOrDefault(x => x.Id == id);
            if (data == null)
                return;
            Navigation.PushAsync(new EditSellerProductPage(data));
        }

        private void LvSellerProduct_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            var item = (SellerProduct)e.ItemData;
            if (item == null)
                return;
            Navigation.PushAsync(new EditSellerProductPage(item));
        }

        private void BtnCreateNew_OnClicked(object sender, EventArgs e)
        {
            // Opens a separate search page modally rather than an empty edit page.
            Navigation.PushModalAsync(new SellerSearchNewProductPage());
        }

        /// <summary>
        /// Reloads only the list; the header counts wait for the next appearance.
        /// </summary>
        private void BtnRefreshProducts_OnClicked(object sender, EventArgs e)
        {
            RefreshProduct();
        }
    }
}
