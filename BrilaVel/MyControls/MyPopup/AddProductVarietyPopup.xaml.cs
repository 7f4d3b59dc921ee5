/*
 * Runs a popup page that lets a seller pick a product property and one of its items, enter
 * addition and deduction amounts, and report the result to the page that opened it through events.
 * Passing an existing variety DTO opens it in edit mode, and passing none opens it in add mode.
 * The property button loads the category's properties from the service and opens a search page.
 * The item button then loads that property's items the same way, and the item picked there becomes
 * the DTO that save copies. Save validates the input, raises the add or edit event, then closes
 * the popup; delete raises the remove event and closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acr.UserDialogs;
using BrilaVel.Library;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;
using WelbeTra.Dto.Seller.Product;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BrilaVel.Model;
using BrilaVel.View;
using static BrilaVel.Library.AppUtility;

namespace BrilaVel.MyControls.MyPopup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddProductVarietyPopup : PopupPage
    {
        /// <summary>
        /// Category id that limits which properties the property lookup returns.
        /// </summary>
        private readonly int _catId;
        /// <summary>
        /// Property currently chosen; the item lookup and save both refuse to continue while it is
        /// null.
        /// </summary>
        private SellerProductVarietyWithCatDto _sellerProductVarietyWithCat;
        /// <summary>
        /// Item currently chosen, from which save copies ids and titles; in edit mode it starts as
        /// the DTO that was passed in.
        /// </summary>
        private CreateProductSellerVarietyDto _createProductSellerVariety;

        /// <summary>
        /// Item ids sent to the item lookup as ItemsId; a null argument becomes an empty list so
        /// the request always carries a list.
        /// </summary>
        private readonly List<int> _selectedPropItems;
        /// <summary>
        /// Fixed at construction: Add when no DTO was passed, Edit otherwise.
        /// </summary>
        private readonly PopMode _popMode;
        private enum PopMode
        {
            Add,
            Edit
        }

        #region Ctor
        public AddProductVarietyPopup(int catId, List<int> selectedPropItems, CreateProductSellerVarietyDto createProductSellerVarietyDto = null)
        {
            InitializeComponent();
            _catId = catId;
            _selectedPropItems = selectedPropItems;
            if (_selectedPropItems == null)
            {
                _selectedPropItems = new List<int>();
            }

            _createProductSellerVariety = createProductSellerVarietyDto;
            // The mode is decided before the parameter is replaced on the next line, so a null
            // argument means Add even though the binding context is then a new empty DTO.
            _popMode = createProductSellerVarietyDto == null ? PopMode.Add : PopMode.Edit;
            createProductSellerVarietyDto ??= new CreateProductSellerVarietyDto();
            BindingContext = createProductSellerVarietyDto;

            if (_popMode == PopMode.Add)
            {
                // Add mode has no existing variety to remove, so the delete button is hidden.
                BtnDel.IsVisible = false;
            }
            else
            {
                // Edit mode seeds the chosen property from the passed DTO, so saving or loading
                // items works without picking the property again; only the id and title are
                // filled.
                _sellerProductVarietyWithCat ??= (new SellerProductVarietyWithCatDto
                {
                    PropertyId = createProductSellerVarietyDto.PropertyId,
                    PropertyTitle = createProductSellerVarietyDto.PropertyTitle
                });
            }
        }
        #endregion

        #region Event
        /// <summary>
        /// Add gets a new DTO; Edit gets a tuple of the binding context and the new DTO; Remove
        /// gets the binding context.
        /// </summary>
        public event EventHandler<CreateProductSellerVarietyDto> PopupAddCompleted;
        public event EventHandler<Tuple<CreateProductSellerVarietyDto, CreateProductSellerVarietyDto>> PopupEditCompleted;
        public event EventHandler<CreateProductSellerVarietyDto> PopupRemoveCompleted;

        private void OnPopupAddCompleted()
        {
            CreateProductSellerVarietyDto createProductSellerVariety = new CreateProductSellerVarietyDto()
            {
                PropertyId = _createProductSellerVariety.PropertyId,
                PropertyItemId = _createProductSellerVariety.PropertyItemId,
                Additions = Convert.ToDouble(TxtAdditions.Text),
                Deductions = Convert.ToDouble(TxtDeductions.Text),
                PropertyItemTitle = _createProductSellerVariety.PropertyItemTitle,
                PropertyTitle = _createProductSellerVariety.PropertyTitle,
            };

            PopupAddCompleted?.Invoke(this, createProductSellerVariety);
        }

        /// <summary>
        /// The tuple's first item is the binding context, which in edit mode is the DTO the caller
        /// passed in, so the receiver can find the entry it replaces; the second is the rebuilt
        /// DTO.
        /// </summary>
        private void OnPopupEditCompleted()
        {
            CreateProductSellerVarietyDto bindingContext = (CreateProductSellerVarietyDto)BindingContext;
            CreateProductSellerVarietyDto createProductSellerVariety = new CreateProductSellerVarietyDto()
            {
                PropertyId = _createProductSellerVariety.PropertyId,
                PropertyItemId = _createProductSellerVariety.PropertyItemId,
                Additions = Convert.ToDouble(TxtAdditions.Text),
                Deductions = Convert.ToDouble(TxtDeductions.Text),
                PropertyItemTitle = _createProductSellerVariety.PropertyItemTitle,
                PropertyTitle = _createProductSellerVariety.PropertyTitle,
            };
            Tuple<CreateProductSellerVarietyDto, CreateProductSellerVarietyDto> parameter = new Tuple<CreateProductSellerVarietyDto, CreateProductSellerVarietyDto>(bindingContext, createProductSellerVariety);


            PopupEditCompleted?.Invoke(this, parameter);
        }

        /// <summary>
        /// In edit mode this hands back the DTO the caller passed in; the delete button is hidden
        /// in add mode.
        /// </summary>
        private void OnPopupRemoveCompleted()
        {
            CreateProductSellerVarietyDto bindingContext = (CreateProductSellerVarietyDto)BindingContext;

            PopupRemoveCompleted?.Invoke(this, bindingContext);
        }

        #endregion

        #region EventHandler

        /// <summary>
        /// Invalid input leaves the popup open after a toast; otherwise exactly one completion
        /// event fires and is raised before the page is popped.
        /// </summary>
        private void BtnSave_OnClicked(object sender, EventArgs e)
        {
            if (CheckInputData())
            {
                return;
            }

            if (_popMode == PopMode.Add)
            {
                OnPopupAddCompleted();
            }
            else
            {
                OnPopupEditCompleted();
            }

            PopPage(this);
        }

        /// <summary>
        /// Returns true when the input is invalid, so callers stop on true. It also rewrites blank
        /// amount fields to "0" as a side effect.
        /// </summary>
        private bool CheckInputData()
        {
            IUserDialogs dialog = GetDialog();

            // Checked first, so with nothing chosen only the missing-property toast shows.
            if (_sellerProductVarietyWithCat == null)
            {
                dialog.Toast("عنوان انتخاب نشده است!");
                return true;
            }

            // Null after a new property is picked, because that choice clears the item.
            if (_createProductSellerVariety == null)
            {
                dialog.Toast("ویژگی انتخاب نشده است!");
                return true;
            }

            // Blank entries become "0" here and any other text must be a number, so the conversion
            // on save gets one; this method runs before either completion handler.
            if (string.IsNullOrWhiteSpace(TxtAdditions.Text))
            {
                TxtAdditions.Text = "0";
            }
            if (string.IsNullOrWhiteSpace(TxtDeductions.Text))
            {
                TxtDeductions.Text = "0";
            }
            if (!double.TryParse(TxtAdditions.Text, out _) || !double.TryParse(TxtDeductions.Text, out _))
            {
                dialog.Toast("مبلغ اضافات یا کسورات صحیح نیست!");
                return true;
            }

            return false;
        }

        private void BtnCancel_OnClicked(object sender, EventArgs e)
        {
            PopPage(this);
        }

        private void BtnDel_OnClicked(object sender, EventArgs e)
        {
            OnPopupRemoveCompleted();
            PopPage(this);
        }

        /// <summary>
        /// Loads the category's properties for the current seller, shows them in a search page, and
        /// records the pick when the search completes.
        /// </summary>
        private async void BtnPropertyTitle_OnClicked(object sender, EventArgs e)
        {

            AuthorizeCall authorizeCall = GetAuthorizeCall();
            int shopId = MySellerSummery.Id;
            IUserDialogs dialogs = GetDialog();
            SellerProductVarietyWithCatCaller getProductVarietyWithCatCaller = new SellerProductVarietyWithCatCaller
            {
                AuthorizeCall = authorizeCall,
                CatId = _catId,
                SellerId = shopId
            };

            IProgressDialog progressDialog = dialogs.Loading("بارگذاری..");
            ResultValue resultValue = await App.ServiceManager.GetProductVarietyWithCatAsync(getProductVarietyWithCatCaller);
            progressDialog?.Hide();
            progressDialog?.Dispose();
            // A null result shows a connection-error toast; a result whose Status is false returns
            // without any message.
            if (resultValue != null)
            {
                if (!resultValue.Status)
                {
                    return;
                }

                // ReturnData is turned back into text and deserialized; the same list is kept so
                // the handler can map the picked id back to its DTO.
                List<SellerProductVarietyWithCatDto> sellerProductVarietyWithCatDtos = Deserialize<List<SellerProductVarietyWithCatDto>>(resultValue.ReturnData.ToString());
                SearchPage search =
                    new SearchPage(sellerProductVarietyWithCatDtos.Select(x => new SearchData()
                    {
                        Id = x.PropertyId,
                        Name = x.PropertyTitle
                    }).ToList());
                // A cancelled search leaves the earlier choices unchanged.
                search.SearchCompleted += (_, searchResult) =>
                {
                    if (!searchResult.Status)
                    {
                        return;
                    }

                    // A new property invalidates the item chosen for the old one, so the item and
                    // its button label are cleared and the item must be picked again before
                    // saving.
                    _createProductSellerVariety = null;
                    BtnPropertyItemTitle.Text = "";

                    // Matches by PropertyId, so if several entries share an id the first one wins.
                    _sellerProductVarietyWithCat =
                        sellerProductVarietyWithCatDtos.FirstOrDefault(x => x.PropertyId == searchResult.Result.Id);
                    BtnPropertyTitle.Text = searchResult.Result.Name;
                };
                await Navigation.PushModalAsync(search);
            }
            else
            {
                dialogs.Toast("خطا در ارتباط با سرور");
            }
        }

        /// <summary>
        /// Needs a chosen property; it loads that property's items and lets the user pick one.
        /// </summary>
        private async void BtnPropertyItemTitle_OnClicked(object sender, EventArgs e)
        {
            IUserDialogs dialogs = GetDialog();
            if (_sellerProductVarietyWithCat == null)
            {
                dialogs.Toast("عنوان ویژگی انتخاب نشده!");
                return;
            }

            AuthorizeCall authorizeCall = GetAuthorizeCall();
            int shopId = MySellerSummery.Id;
            SellerProductVarietyItemWithPropCaller getProductVarietyItemCaller = new SellerProductVarietyItemWithPropCaller
            {
                AuthorizeCall = authorizeCall,
                PropertyId = _sellerProductVarietyWithCat.PropertyId,
                SellerId = shopId,
                ItemsId = _selectedPropItems
            };

            IProgressDialog progressDialog = dialogs.Loading("بارگذاری..");
            ResultValue resultValue = await App.ServiceManager.GetProductVarietyItemWithPropIdAsync(getProductVarietyItemCaller);
            progressDialog?.Hide();
            progressDialog?.Dispose();

            if (resultValue != null)
            {
                if (!resultValue.Status)
                {
                    return;
                }

                // The item lookup returns full variety DTOs, so a match can be stored directly as
                // the chosen item.
                List<CreateProductSellerVarietyDto> sellerVarietyDtos = Deserialize<List<CreateProductSellerVarietyDto>>(resultValue.ReturnData.ToString());
                SearchPage search = new SearchPage(sellerVarietyDtos.Select(x => new SearchData()
                {
                    Id = x.PropertyItemId,
                    Name = x.PropertyItemTitle
                }).ToList());
                search.SearchCompleted += (_, searchResult) =>
                {
                    if (!searchResult.Status)
                    {
                        return;
                    }

                    // Replaces the chosen item without touching the binding context, which is why
                    // edit mode can report the old and new DTOs separately.
                    _createProductSellerVariety = sellerVarietyDtos.FirstOrDefault(x => x.PropertyItemId == searchResult.Result.Id);
                    BtnPropertyItemTitle.Text = searchResult.Result.Name;
                };
                await Navigation.PushModalAsync(search);
            }
            else
            {
                dialogs.Toast("خطا در ارتباط با سرور");
            }
        }

        #endregion

        #region Override

        /// <summary>
        /// Returning true marks the back press as handled, so only PopPage closes the popup and no
        /// completion event fires.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            PopPage(this);
            return true;
        }
        #endregion
    }
}
