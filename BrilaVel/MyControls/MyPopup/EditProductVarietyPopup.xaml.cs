/*
 * Runs a popup for adding, editing or removing one product variety, which is a property title
 * paired with one of its items plus addition and deduction amounts. The user picks a title and
 * then an item, each from a SearchPage filled by a server call, and enters the two amounts. Save
 * validates the input and raises PopupAddCompleted or PopupEditCompleted. Delete raises
 * PopupRemoveCompleted. Each of these paths then closes the popup through AppUtility.PopPage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acr.UserDialogs;
using BrilaVel.Library;
using BrilaVel.Library.Converters;
using BrilaVel.Model;
using BrilaVel.View;
using WelbeTra.Dto.Seller;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.MyControls.MyPopup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditProductVarietyPopup
    {
        #region Props

        /// <summary>
        /// Category id sent to the server when loading the property titles the user can choose
        /// from.
        /// </summary>
        private readonly int _catId;
        private readonly PopMode _popMode;
        /// <summary>
        /// Item ids passed as ItemsId when loading property items; it is never null after
        /// construction.
        /// </summary>
        private readonly List<int> _selectedPropItems;
        /// <summary>
        /// Currently chosen property title; item lookup and saving both refuse to proceed while it
        /// is null.
        /// </summary>
        private WelbeTra.Dto.Seller.Product.SellerProductVarietyWithCatDto _sellerProductVarietyWithCat;
        /// <summary>
        /// Currently chosen property item. In edit mode it starts as the DTO being edited, and it
        /// is reset to null whenever a new title is picked.
        /// </summary>
        private WelbeTra.Dto.Seller.EditProductSellerVarietyDto _editProductSellerVariety;

        #endregion

        #region Construct

        /// <summary>
        /// A null DTO puts the popup in Add mode; a non-null one means Edit and becomes the binding
        /// context as-is.
        /// </summary>
        public EditProductVarietyPopup(int catId, List<int> selectedPropItems, EditProductSellerVarietyDto editProductSellerVarietyDto = null)
        {
            InitializeComponent();
            _catId = catId;
            _selectedPropItems = selectedPropItems;
            _editProductSellerVariety = editProductSellerVarietyDto;

            _selectedPropItems ??= new List<int>();

            _popMode = editProductSellerVarietyDto == null ? PopMode.Add : PopMode.Edit;

            // In Add mode the view binds to an empty DTO, so the fields start blank.
            editProductSellerVarietyDto ??= new EditProductSellerVarietyDto();

            BindingContext = editProductSellerVarietyDto;
            // Add mode hides Delete and returns before any title is seeded, so the user must pick
            // a title before items can be loaded.
            if (_popMode == PopMode.Add)
            {
                BtnDel.IsVisible = false;
                return;
            }

            // Edit mode seeds the chosen title from the edited DTO, so the item picker and Save
            // work without re-picking the title.
            if (_sellerProductVarietyWithCat == null)
                _sellerProductVarietyWithCat = new WelbeTra.Dto.Seller.Product.SellerProductVarietyWithCatDto
                {
                    PropertyId = editProductSellerVarietyDto.PropertyId,
                    PropertyTitle = editProductSellerVarietyDto.PropertyTitle
                };
        }

        public event EventHandler<EditProductSellerVarietyDto> PopupAddCompleted;
        public event EventHandler<Tuple<EditProductSellerVarietyDto, EditProductSellerVarietyDto>> PopupEditCompleted;
        public event EventHandler<EditProductSellerVarietyDto> PopupRemoveCompleted;

        /// <summary>
        /// Takes ids and titles from the chosen item and amounts from the text fields. Parsing
        /// cannot fail here because CheckInputData has already normalised and checked both fields.
        /// </summary>
        private void OnPopupAddCompleted()
        {
            var data = new EditProductSellerVarietyDto
            {
                PropertyId = _editProductSellerVariety.PropertyId,
                PropertyItemId = _editProductSellerVariety.PropertyItemId,
                Additions = Convert.ToDouble(TxtAdditions.Text),
                Deductions = Convert.ToDouble(TxtDeductions.Text),
                PropertyItemTitle = _editProductSellerVariety.PropertyItemTitle,
                PropertyTitle = _editProductSellerVariety.PropertyTitle
            };

            PopupAddCompleted?.Invoke(this, data);
        }

        private void OnPopupEditCompleted()
        {
            // In Edit mode the binding context is the DTO the caller passed in, so subscribers
            // receive their own original object next to a freshly built replacement.
            var oldData = (EditProductSellerVarietyDto) BindingContext;
            var newData = new EditProductSellerVarietyDto
            {
                PropertyId = _editProductSellerVariety.PropertyId,
                PropertyItemId = _editProductSellerVariety.PropertyItemId,
                Additions = Convert.ToDouble(TxtAdditions.Text),
                Deductions = Convert.ToDouble(TxtDeductions.Text),
                PropertyItemTitle = _editProductSellerVariety.PropertyItemTitle,
                PropertyTitle = _editProductSellerVariety.PropertyTitle
            };

            // Item1 is the original entry and Item2 the edited values.
            var data = new Tuple<EditProductSellerVarietyDto, EditProductSellerVarietyDto>(oldData, newData);

            PopupEditCompleted?.Invoke(this, data);
        }

        private void OnPopupRemoveCompleted()
        {
            var data = (EditProductSellerVarietyDto) BindingContext;
            PopupRemoveCompleted?.Invoke(this, data);
        }

        #endregion

        #region Event handlers

        private void BtnSave_OnClicked(object sender, EventArgs e)
        {
            // CheckInputData returns true when input is invalid; in that case a toast has been
            // shown and the popup stays open.
            if (CheckInputData()) return;

            if (_popMode == PopMode.Add)
                OnPopupAddCompleted();
            else
                OnPopupEditCompleted();

            // The popup closes only after the completion event has been raised.
            AppUtility.PopPage(this);
        }

        /// <summary>
        /// Returns true on failure, which is the opposite of a typical validity check.
        /// </summary>
        private bool CheckInputData()
        {
            var dialogs = AppUtility.GetDialog();

            if (_sellerProductVarietyWithCat == null)
            {
                dialogs.Toast("عنوان انتخاب نشده است!");
                return true;
            }

            if (_editProductSellerVariety == null)
            {
                dialogs.Toast("ویژگی انتخاب نشده است!");
                return true;
            }

            // Blank amounts are written back as "0", so an empty field saves as zero rather than
            // failing validation.
            if (string.IsNullOrWhiteSpace(TxtAdditions.Text))
                TxtAdditions.Text = "0";

            if (string.IsNullOrWhiteSpace(TxtDeductions.Text))
                TxtDeductions.Text = "0";

            if (!double.TryParse(TxtAdditions.Text, out _) || !double.TryParse(TxtDeductions.Text, out _))
            {
                dialogs.Toast("مبلغ اضافات یا کسورات صحیح نیست!");
                return true;
            }

            return false;
        }

        private void BtnCancel_OnClicked(object sender, EventArgs e)
        {
            AppUtility.PopPage(this);
        }

        private void BtnDel_OnClicked(object sender, EventArgs e)
        {
            // Removal raises the event with the bound DTO and skips validation, so Delete works
            // even when no item is selected.
            OnPopupRemoveCompleted();
            AppUtility.PopPage(this);
        }

        private async void BtnPropertyTitle_OnClicked(object sender, EventArgs e)
        {
            var authorizeCall = AppUtility.GetAuthorizeCall();
            var sellerId = AppUtility.MySellerSummery.Id;
            var dialogs = AppUtility.GetDialog();
            var input = new WelbeTra.Dto.Seller.Product.SellerProductVarietyWithCatCaller
            {
                AuthorizeCall = authorizeCall,
                CatId = _catId,
                SellerId = sellerId
            };

            // The using declaration disposes the loading dialog when the method exits, including
            // on the early returns.
            using var progressDialog = dialogs.Loading("بارگذاری..");
            var response = await App.ServiceManager.GetProductVarietyWithCatAsync(input);
            progressDialog?.Hide();

            // A null response is treated as a connection failure. A response with a false Status
            // returns silently with no message.
            if (response == null)
            {
                dialogs.Toast("خطا در ارتباط با سرور");
                return;
            }

            if (!response.Status) return;

            // ReturnData is turned into a string and deserialized into the list of property
            // titles.
            var varietyTitles = AppUtility.Deserialize<List<WelbeTra.Dto.Seller.Product.SellerProductVarietyWithCatDto>>(response.ReturnData.ToString());

            var searchPage = new SearchPage(varietyTitles.Select(x => new SearchData
            {
                Id = x.PropertyId,
                Name = x.PropertyTitle
            }).ToList());

            // A search that is cancelled or fails leaves all selections unchanged.
            searchPage.SearchCompleted += (_, searchResult) =>
            {
                if (!searchResult.Status) return;

                // Changing the title clears the chosen item and its button text, because items
                // belong to a particular property.
                _editProductSellerVariety = null;
                BtnPropertyItemTitle.Text = "";
                // Maps the picked search id back to the full title object. This is null if no
                // title has a matching PropertyId.
                _sellerProductVarietyWithCat = varietyTitles.FirstOrDefault(x => x.PropertyId == searchResult.Result.Id);
                BtnPropertyTitle.Text = searchResult.Result.Name;
            };

            await Navigation.PushModalAsync(searchPage, true);
        }

        private async void BtnPropertyItemTitle_OnClicked(object sender, EventArgs e)
        {
            var dialogs = AppUtility.GetDialog();

            if (_sellerProductVarietyWithCat == null)
            {
                dialogs.Toast("عنوان ویژگی انتخاب نشده!");
                return;
            }

            var authorizeCall = AppUtility.GetAuthorizeCall();
            var sellerId = AppUtility.MySellerSummery.Id;
            // Items are requested for the chosen property; ItemsId carries the ids supplied by the
            // caller.
            var input = new WelbeTra.Dto.Seller.Product.SellerProductVarietyItemWithPropCaller
            {
                AuthorizeCall = authorizeCall,
                PropertyId = _sellerProductVarietyWithCat.PropertyId,
                SellerId = sellerId,
                ItemsId = _selectedPropItems
            };

            using var progressDialog = dialogs.Loading("بارگذاری..");
            var response = await App.ServiceManager.GetProductVarietyItemWithPropIdAsync(input);
            progressDialog?.Hide();

            if (response == null)
            {
                dialogs.Toast("خطا در ارتباط با سرور");
                return;
            }

            if (!response.Status) return;

            var varietyDtos = AppUtility.Deserialize<List<EditProductSellerVarietyDto>>(response.ReturnData.ToString());

            var searchPage = new SearchPage(varietyDtos.Select(x => new SearchData
            {
                Id = x.PropertyItemId,
                Name = x.PropertyItemTitle
            }).ToList());

            searchPage.SearchCompleted += (_, searchResult) =>
            {
                if (!searchResult.Status) return;

                // Replaces the chosen item with the matching server DTO, which Save then uses for
                // ids and titles.
                _editProductSellerVariety = varietyDtos.FirstOrDefault(x => x.PropertyItemId == searchResult.Result.Id);
                BtnPropertyItemTitle.Text = searchResult.Result.Name;
            };

            await Navigation.PushModalAsync(searchPage, true);
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so the popup is closed only through
            // AppUtility.PopPage.
            AppUtility.PopPage(this);
            return true;
        }

        #endregion

        /// <summary>
        /// Set once in the constructor; it decides whether Save raises the add event or the edit
        /// event and whether Delete is shown.
        /// </summary>
        private enum PopMode
        {
            Add = 0,
            Edit = 1
        }
    }
}
