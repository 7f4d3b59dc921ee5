/*
 * Builds a seller's new product in a category and posts it to the server. The constructor loads
 * the category's property items into the bound CreateProductSellerDto. The user then fills in
 * barcodes, images, varieties, property values and a price. The barcodes, images, varieties and
 * item rows live in page fields. BtnSave_OnClicked copies them onto the bound DTO just before the
 * save call. Each list view is refreshed by clearing its ItemsSource and assigning the same field
 * list again.
 */
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Product;
using WelbeTra.Dto.Seller;
using WelbeTra.Dto.Seller.Product;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BrilaVel.Library;
using BrilaVel.Model;
using BrilaVel.MyControls.MyPopup;
using FFImageLoading.Transformations;
using WelbeTra.Enum;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing;
using ItemTappedEventArgs = Syncfusion.ListView.XForms.ItemTappedEventArgs;

namespace BrilaVel.View.Product
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateSellerProductPage
    {
        /// <summary>
        /// Kept for the variety popups, which need the category Id after the constructor has
        /// finished.
        /// </summary>
        private readonly SellerCreateProductCatDto _sellerCreateProductCatDto;

        /// <summary>
        /// Edited photos are written here as jpg files. The constructor deletes the folder with its
        /// contents, and SpillToDisk creates it again when the first image arrives.
        /// </summary>
        private readonly string _imageDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
        /// <summary>
        /// Barcodes are kept in the order they were added, and duplicates are allowed.
        /// BtnSave_OnClicked sends this list instance as the DTO's BarcodeList.
        /// </summary>
        private readonly List<string> _productBarcodeList = new List<string>();
        private readonly List<CreateProductSellerVarietyDto> _productVarietyList = new List<CreateProductSellerVarietyDto>();
        /// <summary>
        /// Replaced by the server's item list in LoadSellerProduct, so edits made through the
        /// property picker land in the same rows that are saved.
        /// </summary>
        private List<CreateProductSellerItemDto> _createProductSellerItemDtos = new List<CreateProductSellerItemDto>();
        /// <summary>
        /// Each entry pairs a disk path, used for preview, with the base64 that is uploaded. Delete
        /// matches entries by Id.
        /// </summary>
        private readonly List<UserWantUploadImage> _wantUploadImages = new List<UserWantUploadImage>();
        public CreateSellerProductPage(SellerCreateProductCatDto sellerCreateProductCatDto)
        {
            InitializeComponent();
            LvProductImages.ItemTemplate = ProductImageTemplate;
            LvProductBarcodeList.ItemTemplate = TextItemTemplate;
            LvProductItemWithCat.ItemTemplate = CreateVarietyItemTemplate();
            // Stored before the null check; when the argument is null the page pops and the field
            // stays null.
            _sellerCreateProductCatDto = sellerCreateProductCatDto;
            AppUtility.CheckNetAndPopPage(this);

            if (sellerCreateProductCatDto == null)
            {
                AppUtility.PopPage(this);
                return;
            }

            if (Directory.Exists(_imageDirectory))
                Directory.Delete(_imageDirectory, true);

            // The constructor cannot await, so loading runs through the async void LoadData and
            // may finish after the page is shown.
            LoadData(sellerCreateProductCatDto);
        }
        protected override bool OnBackButtonPressed()
        {
            // The dialog is non-blocking, and the page is popped from its callback only when the
            // user confirms.
            AppUtility.GetDialog().Confirm(new Acr.UserDialogs.ConfirmConfig
            {
                Message = "برای خروج مطمئن هستید؟",
                OkText = "بلی",
                CancelText = "خیر",
                OnAction = b =>
                {
                    if (!b) return;
                    AppUtility.PopPage(this);
                }
            });
            // Returning true consumes the hardware back press, so the platform never pops the page
            // itself.
            return true;
        }

        private async void LoadData(SellerCreateProductCatDto sellerCreateProductCatDto)
        {
            await LoadSellerProduct(sellerCreateProductCatDto);
        }

        private async Task LoadSellerProduct(SellerCreateProductCatDto sellerCreateProductCatDto)
        {
            var dialogs = AppUtility.GetDialog();
            var authorizeCall = AppUtility.GetAuthorizeCall();

            // The seller summary Id is sent as ShopId here and on save, and as SellerId when
            // property items are fetched.
            var shopId = AppUtility.MySellerSummery.Id;
            var caller = new CreateProductSellerCaller
            {
                ProductCatId = sellerCreateProductCatDto.Id,
                ShopId = shopId,
                AuthorizeCall = authorizeCall
            };

            var progressDialog = dialogs.Loading("بارگذاری..");
            var resultValue = await App.ServiceManager.GetCreateSellerProductAsync(caller);
            progressDialog?.Hide();
            progressDialog?.Dispose();
            // On a null result or a false status the page stays open with no binding context set,
            // and a later save does nothing.
            if (resultValue == null)
                return;
            if (!resultValue.Status)
                return;

            // ReturnData is turned into a string and deserialized again into the typed DTO.
            var createProductSellerDto = AppUtility.Deserialize<CreateProductSellerDto>(resultValue.ReturnData.ToString());
            _createProductSellerItemDtos = createProductSellerDto.CreateProductSellerItems;

            LblCatName.Text = sellerCreateProductCatDto.Title;

            // Writing the category Id onto the DTO puts it on the bound object that the save
            // posts.
            createProductSellerDto.CatId = sellerCreateProductCatDto.Id;
            BindingContext = createProductSellerDto;

            RefreshProductItemWithCatListView();
        }

        private void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
            AppUtility.PopPage(this);
        }

        private async void BtnSave_OnClicked(object sender, EventArgs e)
        {
            // The bound DTO itself is the request body. Text fields bound in XAML are already on
            // it, and the page-held collections are attached below.
            if (!(BindingContext is CreateProductSellerDto createProductSellerDto)) return;
            createProductSellerDto.BarcodeList = _productBarcodeList;
            createProductSellerDto.CreateProductImages = GetCreateProductImages(_wantUploadImages);
            createProductSellerDto.ShopId = AppUtility.MySellerSummery.Id;
            createProductSellerDto.AuthorizeCall = AppUtility.GetAuthorizeCall();
            createProductSellerDto.CreateProductSellerItems = _createProductSellerItemDtos;
            createProductSellerDto.CreateProductSellerVariety = _productVarietyList;



            var dialogs = AppUtility.GetDialog();
            var progressDialog = dialogs.Loading("بارگذاری..");
            var result = await App.ServiceManager.SaveCreateSellerProductAsync(createProductSellerDto);
            progressDialog?.Hide();
            progressDialog?.Dispose();
            // The server's message is shown on both success and failure. Only a true Status closes
            // the page, so a failed save keeps every entry for another try.
            if (result != null)
            {
                dialogs.Toast(result.Messages);
                if (result.Status)
                    AppUtility.PopPage(this);
            }
            else
            {
                // A null result is treated as a connection failure, and the page stays open.
                dialogs.Toast("خطا در ارتباط با سرور");
            }
        }

        /// <summary>
        /// Each image is tagged Jpeg and sent as base64. An empty list gives an empty list, not
        /// null.
        /// </summary>
        private List<CreateProductImageDto> GetCreateProductImages(List<UserWantUploadImage> uploadImages)
        {
            return uploadImages.Select(x => new CreateProductImageDto
            {
                Base64 = x.ImageBase64,
                ImageFormat = ImageFormat.Jpeg
            }).ToList();
        }
        private void RefreshProductItemWithCatListView()
        {
            // The fields are plain List<T> instances with no change notifications. Clearing the
            // source first makes the view rebind when the same list is assigned again.
            LvProductItemWithCat.ItemsSource = null;
            LvProductItemWithCat.ItemsSource = _createProductSellerItemDtos;
        }

        private void LvProductBarcodeList_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            var barcode = e.ItemData.ToString();


            AppUtility.GetDialog().Confirm(new Acr.UserDialogs.ConfirmConfig
            {
                Title = "هشدار",
                Message = "برای حذف " + barcode + " مطمئن هستید؟",
                OkText = "بلی",
                CancelText = "خیر",
                OnAction = result =>
                {
                    if (!result) return;
                    // List.Remove drops only the first equal string. For example, with
                    // ["123","123"], one tap leaves ["123"].
                    _productBarcodeList.Remove(barcode);
                    RefreshBarcodeListView();
                }
            });
        }

        private void RefreshBarcodeListView()
        {

            // Callers include dialog callbacks and the scanner's completion event, so the
            // rebinding is marshalled onto the UI thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                LvProductBarcodeList.ItemsSource = null;
                LvProductBarcodeList.ItemsSource = _productBarcodeList;
            });

        }

        private void BtnAddBarcode_OnClicked(object sender, EventArgs e)
        {
            AppUtility.GetDialog().Prompt(new Acr.UserDialogs.PromptConfig
            {
                Message = "شماره بارکد محصول را وارد کنید",
                OkText = "ثبت",
                Placeholder = "بارکد محصول",
                InputType = Acr.UserDialogs.InputType.Number,
                CancelText = "انصراف",
                OnAction = result =>
                {
                    // Cancel adds nothing. OK with blank input adds an empty string, because the
                    // text is only trimmed.
                    if (!result.Ok) return;
                    _productBarcodeList.Add(result.Text.Trim());
                    RefreshBarcodeListView();
                }
            });


        }

        private void BtnAddBarcodeScanner_OnClicked(object sender, EventArgs e)
        {
            var scannerPage = new ScannerPage();
            // A new page and handler are made on each press, so every scan result is appended
            // once. Repeated scans of one code add duplicates.
            scannerPage.ScanCompleted += (_, result) =>
            {
                _productBarcodeList.Add(result.Text.Trim());
                RefreshBarcodeListView();
            };
            Navigation.PushModalAsync(scannerPage);
        }

        private async void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // The tapped row's AutomationId holds the property Id that links the row to its item
            // DTO. Its child with AutomationId "LblItemTitleValue" shows the chosen value.
            var propertyId = AppUtility.GetAutomationId<StackLayout>(sender);
            // Only direct children are searched. If no such label exists this is null, and the row
            // is then updated only through the list refresh.
            var lblItemTitleValue = (Label)((StackLayout)sender).Children.FirstOrDefault(x => x.AutomationId == "LblItemTitleValue");

            var authorizeCall = AppUtility.GetAuthorizeCall();
            var sellerId = AppUtility.MySellerSummery.Id;
            var dialogs = AppUtility.GetDialog();

            var caller = new SellerPropItemWithPropCaller
            {
                AuthorizeCall = authorizeCall,
                PropertyId = propertyId,
                SellerId = sellerId
            };

            var progressDialog = dialogs.Loading("بارگذاری..");
            var resultValue = await App.ServiceManager.GetPropItemWithPropIdAsync(caller);
            progressDialog?.Hide();
            progressDialog?.Dispose();
            if (resultValue != null)
            {
                // A false status ends the tap silently, with no message, unlike the null case
                // below.
                if (!resultValue.Status)
                    return;

                var dtos = AppUtility.Deserialize<List<SellerPropItemWithPropDto>>(resultValue.ReturnData.ToString());


                var searchData = dtos.Select(x => new SearchData
                {
                    Id = x.PropertyItemId,
                    Name = x.PropertyItemTitle
                }).ToList();

                var searchPage = new SearchPage(searchData);

                // The handler writes into the item DTO, not into the tapped view, so the choice
                // survives list refreshes and is sent on save.
                searchPage.SearchCompleted += (_, searchResult) =>
                {
                    if (!searchResult.Status)
                        return;
                    var createProductSellerItemDto =
                        _createProductSellerItemDtos.FirstOrDefault(x => x.PropertyId == propertyId);

                    // A property Id with no matching item DTO is ignored.
                    if (createProductSellerItemDto == null)
                        return;
                    createProductSellerItemDto.PropertyItemId = searchResult.Result.Id;
                    createProductSellerItemDto.PropertyItemTitle = searchResult.Result.Name;

                    if (lblItemTitleValue != null)
                        lblItemTitleValue.Text = searchResult.Result.Name;

                    RefreshProductItemWithCatListView();
                };

                await Navigation.PushModalAsync(searchPage);
            }
            else
            {
                dialogs.Toast("خطا در ارتباط با سرور");
            }
        }


        private async void BtnTakePic_OnClicked(object sender, EventArgs e)
        {
            var photo = await AppUtility.Tools.CapturePhoto();
            await AddImageToList(photo);
        }

        private async void BtnSelectPic_OnClicked(object sender, EventArgs e)
        {
            var photo = await AppUtility.Tools.PickPhotoAsync();
            await AddImageToList(photo);
        }

        private async Task AddImageToList(FileResult photo)
        {
            // A null result from the camera or picker, such as a cancelled pick, adds nothing.
            if (photo == null) return;
            // The photo stream goes to the editor, and the edited stream comes back in
            // EditImageCompleted, which SpillToDisk takes over and disposes.
            var imageEditorPage = new ImageEditorPage(await photo.OpenReadAsync());
            imageEditorPage.EditImageCompleted += (_, editedStream) =>
            {
                SpillToDisk(editedStream);
            };

            await Navigation.PushModalAsync(imageEditorPage);
        }

        /// <summary>
        /// This is async void because it runs from an event handler. The image is listed only after
        /// both the base64 and the disk copy are done.
        /// </summary>
        private async void SpillToDisk(Stream stream)
        {

            // The base64 that gets uploaded is made here, before the copy to disk; the resize
            // rewinds the stream, so the copy starts from its beginning.
            var base64 = await AppUtility.ResizeImage(stream);

            if (!Directory.Exists(_imageDirectory))
                Directory.CreateDirectory(_imageDirectory);

            // A fresh Guid name keeps each edited image in its own file, so adding the same photo
            // twice gives two entries.
            string imagePath = System.IO.Path.Combine(_imageDirectory, $"{Guid.NewGuid()}.jpg");

            await using (var outputStream = File.Create(imagePath))
            {
                await stream.CopyToAsync(outputStream);
            }
            await stream.DisposeAsync();


            var image = new UserWantUploadImage
            {
                ImagePath = imagePath,
                ImageBase64 = base64
            };

            _wantUploadImages.Add(image);

            LvProductImages.ItemsSource = null;
            LvProductImages.ItemsSource = _wantUploadImages;
        }

        private void BtnDelProductImage_OnClicked(object sender, EventArgs e)
        {
            // A button without a Guid AutomationId yields Guid.Empty and deletes nothing.
            var id = AppUtility.GetGuidAutomationId<ImageButton>(sender);
            if (id == Guid.Empty)
                return;

            var image = _wantUploadImages.FirstOrDefault(x => x.Id == id);

            if (image == null)
                return;

            // Only the list entry is removed, and the jpg stays in the image folder.
            _wantUploadImages.Remove(image);
            LvProductImages.ItemsSource = null;
            LvProductImages.ItemsSource = _wantUploadImages;
        }

        private async void LvProductVariety_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.ItemData is not CreateProductSellerVarietyDto currentDto)
                return;

            // Every PropertyItemId already used is passed as excluded, including the one on the
            // variety being edited.
            var varietyNotUse = _productVarietyList.Select(x=>x.PropertyItemId).ToList();
            var addProductVarietyPopup = new AddProductVarietyPopup(_sellerCreateProductCatDto.Id, varietyNotUse, currentDto);
            // These handlers are attached to this popup instance only. The add path attaches
            // PopupAddCompleted instead.
            addProductVarietyPopup.PopupEditCompleted += AddProductVarietyPopup_PopupEditCompleted;
            addProductVarietyPopup.PopupRemoveCompleted += AddProductVarietyPopup_PopupRemoveCompleted;

            await Navigation.PushModalAsync(addProductVarietyPopup);
        }

        private void AddProductVarietyPopup_PopupEditCompleted(object sender, Tuple<CreateProductSellerVarietyDto, CreateProductSellerVarietyDto> e)
        {
            // The old DTO is removed and the edited one appended, so an edited variety moves to
            // the end. For example, [A,B,C] with A edited becomes [B,C,A'].
            _productVarietyList.Remove(e.Item1);
            _productVarietyList.Add(e.Item2);
            RefreshVarietyListView();
        }

        private void AddProductVarietyPopup_PopupRemoveCompleted(object sender, CreateProductSellerVarietyDto e)
        {
            _productVarietyList.Remove(e);
            RefreshVarietyListView();
        }

        private void RefreshVarietyListView()
        {
            LvProductVariety.ItemsSource = null;
            LvProductVariety.ItemsSource = _productVarietyList;
        }

        private async void BtnAddVariety_OnClicked(object sender, EventArgs e)
        {
            var varietyNotUse = _productVarietyList.Select(x => x.PropertyItemId).ToList();
            // A null third argument opens the popup for a new variety, not for editing.
            var addProductVarietyPopup = new AddProductVarietyPopup(_sellerCreateProductCatDto.Id, varietyNotUse, null);
            addProductVarietyPopup.PopupAddCompleted += AddProductVarietyPopup_PopupAddCompleted;
            await Navigation.PushModalAsync(addProductVarietyPopup);
        }

        private void AddProductVarietyPopup_PopupAddCompleted(object sender, CreateProductSellerVarietyDto e)
        {
            _productVarietyList.Add(e);
            RefreshVarietyListView();
        }

        private void LvProductImages_OnItemTapped(object sender, ItemTappedEventArgs e)
        {


            if (e.ItemData is not UserWantUploadImage currentDto)
                return;


            // The preview reads the saved jpg from disk by its path, not from the base64.
            Navigation.PushModalAsync(new ViewImagePage(currentDto.ImagePath));
        }

        private void TxtPrice_OnFocused(object sender, FocusEventArgs e)
        {
            // Thousands separators are stripped on focus so the user edits plain digits, for
            // example "1,234,567" becomes "1234567".
            TxtPrice.Text = TxtPrice.Text?.Replace(",","");
        }

        private void TxtPrice_OnUnfocused(object sender, FocusEventArgs e)
        {

            // Text that is not a whole number stays as typed, and the value bound to the DTO is
            // whatever text the field holds.
            if (long.TryParse(TxtPrice.Text, out var longValue))
            {
                TxtPrice.Text = longValue.ToString("N0");
            }
        }

        private void TxtPrice_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // While the user is typing nothing is reformatted, so only changes made while
            // unfocused, such as binding updates, get grouped.
            if (TxtPrice.IsFocused)
                return;

            if (long.TryParse(TxtPrice.Text, out var longValue))
            {
                // Setting Text raises this event again. The grouped text, for example "1,234,567",
                // fails long.TryParse, so the second pass stops without another change.
                TxtPrice.Text = longValue.ToString("N0");
            }
        }
    }
}
