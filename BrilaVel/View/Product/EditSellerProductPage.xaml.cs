/*
 * Lets a seller edit one of their products: the page loads the product's editable record and its
 * category properties from the service, lets the user change barcodes, varieties, property values
 * and images, and sends the whole record back on save. Barcodes, varieties and property choices
 * are kept in page fields and sent only when Save is pressed. Image adds and deletes go to the
 * server at once, and the image list the server returns replaces the shown one. The fields stay
 * empty until both of LoadSellerProduct's requests succeed, because the second request needs the
 * category id from the first. Many handlers open a modal page or dialog and finish their work in
 * its completion callback.
 */
using Acr.UserDialogs;
using BrilaVel.Library;
using BrilaVel.ViewModel.Product;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;
using WelbeTra.Dto.Seller.Product;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BrilaVel.Model;
using BrilaVel.Model.Products;
using BrilaVel.MyControls.MyPopup;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing;
using ItemTappedEventArgs = Syncfusion.ListView.XForms.ItemTappedEventArgs;

namespace BrilaVel.View.Product
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditSellerProductPage : ContentPage
    {
        /// <summary>
        /// Path of the special MyPictures folder; the constructor deletes it recursively whenever
        /// the page opens for a product.
        /// </summary>
        private readonly string _imageDirectory =
            Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);

        /// <summary>
        /// Working barcode list. After loading it is the same List object as the loaded DTO's
        /// BarcodeList, not a copy, so adds and removes also change that DTO. No add checks for
        /// duplicates, so the list can hold them.
        /// </summary>
        private List<string> _productBarcodeList = new List<string>();
        private readonly SellerProduct _sellerProduct;
        /// <summary>
        /// Title typed in the photo prompt. It is set before capture or pick and read later by
        /// UploadProductImage, so a second prompt answered before the first upload runs changes the
        /// title that upload sends.
        /// </summary>
        private string _imageTitle;
        /// <summary>
        /// Loaded record; it stays null until loading fully succeeds, which is why
        /// BtnAddVariety_OnClicked checks it.
        /// </summary>
        private EditProductSellerDto _editProductSellerDto;
        /// <summary>
        /// Working varieties. Like the barcode list, this is the loaded DTO's own list, and Save
        /// writes it back onto the bound DTO.
        /// </summary>
        private List<EditProductSellerVarietyDto> _productVarietyList = new List<EditProductSellerVarietyDto>();

        /// <summary>
        /// One entry per property of the product's category; entries whose PropertyItemId is set
        /// become the saved item values.
        /// </summary>
        private List<SellerProductItemWithCatDto> _sellerProductItemWithCatDtos =
            new List<SellerProductItemWithCatDto>();

        /// <summary>
        /// A null product closes the page at once and skips loading, so every field keeps its
        /// initial value. The network check runs first, whatever the argument is.
        /// </summary>
        public EditSellerProductPage(SellerProduct sellerProduct)
        {
            InitializeComponent();
            LvProductItemWithCat.ItemTemplate = new DataTemplate(LoadPropertyItemTemplate);
            LvProductVariety.ItemTemplate = CreateVarietyTemplate();
            AppUtility.CheckNetAndPopPage(this);

            if (sellerProduct == null)
            {
                AppUtility.PopPage(this);
                return;
            }

            // Deletes the pictures folder and every file in it (recursive delete) before any
            // editing starts.
            if (Directory.Exists(_imageDirectory))
            {
                Directory.Delete(_imageDirectory, true);
            }

            _sellerProduct = sellerProduct;
            LblPageTitle.Text = sellerProduct.Title;
            // Loading starts without being awaited, so the constructor returns while the requests
            // run and the page shows before its data arrives.
            LoadData(sellerProduct);
        }

        /// <summary>
        /// Returning true swallows the hardware back press. The page closes only if the user
        /// confirms, so unsaved edits are never dropped without asking.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            AppUtility.GetDialog().Confirm(new ConfirmConfig()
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

            return true;
        }

        /// <summary>
        /// This async void wrapper lets the constructor start the load; no caller can observe an
        /// exception thrown inside it.
        /// </summary>
        private async void LoadData(SellerProduct sellerProduct)
        {
            await LoadSellerProduct(sellerProduct);
        }

        /// <summary>
        /// Runs two requests in order: first the product record, then the category property list,
        /// which needs CatId from the record. If either fails (a null result or a false Status),
        /// the method returns without setting anything, leaving the page blank and
        /// _editProductSellerDto null.
        /// </summary>
        private async Task LoadSellerProduct(SellerProduct sellerProduct)
        {
            var dialogs = AppUtility.GetDialog();
            var authorizeCall = AppUtility.GetAuthorizeCall();

            var sellerId = AppUtility.MySellerSummery.Id;
            var progressDialog = dialogs.Loading("بارگذاری..");
            var resultValue = await App.ServiceManager.GetProductSellerAsync(authorizeCall, sellerProduct.Id);
            // Each loading dialog is hidden and disposed right after its request, so only one is
            // on screen at a time.
            progressDialog?.Hide();
            progressDialog?.Dispose();

            if (resultValue == null || !resultValue.Status) return;


            var data = resultValue.ReturnData.ToString();
            var editProductSellerDto = AppUtility.Deserialize<EditProductSellerDto>(data);


            var sellerProductItemWithCatCaller = new SellerProductItemWithCatCaller
            {
                CatId = editProductSellerDto.CatId,
                AuthorizeCall = authorizeCall,
                ProductId = sellerProduct.ProductId,
                SellerId = sellerId
            };
            progressDialog = dialogs.Loading("بارگذاری..");
            var productItemWithCatResult = await App.ServiceManager.GetProductItemWithCatAsync(sellerProductItemWithCatCaller);
            progressDialog?.Hide();
            progressDialog?.Dispose();
            if (productItemWithCatResult == null || !productItemWithCatResult.Status) return;
            var productItemWithCatDtos =
                AppUtility.Deserialize<List<SellerProductItemWithCatDto>>(productItemWithCatResult.ReturnData.ToString());

            _sellerProductItemWithCatDtos = productItemWithCatDtos;
            // BindingContext is what Save reads back, so the bound DTO and _editProductSellerDto
            // are the same object.
            BindingContext = editProductSellerDto;
            _editProductSellerDto = editProductSellerDto;


            // The working lists alias the DTO's lists, and the refreshes below then show the
            // loaded data.
            _productBarcodeList = editProductSellerDto.BarcodeList;
            _productVarietyList = editProductSellerDto.EditProductSellerVariety;

            RefreshBarcodeListView();

            RefreshVarietyListView();
            RefreshProductItemWithCatListView();
            LoadProductImages(editProductSellerDto.ImagesList);
        }

        private async void BtnShare_OnClicked(object sender, EventArgs e)
        {
            await AppUtility.Tools.ShareUri($"https://shop.example/Product/Index/{_sellerProduct.ProductId}",
                _sellerProduct.Title);
        }

        private async void BtnOpenSite_OnClicked(object sender, EventArgs e)
        {
            await AppUtility.Tools.OpenBrowser($"https://shop.example/Product/Index/{_sellerProduct.ProductId}");
        }

        private void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
            AppUtility.PopPage(this);
        }

        /// <summary>
        /// Builds the payload from the bound DTO. The working lists are copied back, and each
        /// property entry with a chosen value becomes one item. For example, three properties with
        /// only one chosen give a single EditProductSellerItemDto. Nothing happens if loading never
        /// set the BindingContext.
        /// </summary>
        private async void BtnSave_OnClicked(object sender, EventArgs e)
        {
            if (!(BindingContext is EditProductSellerDto editProductSellerDto)) return;
            editProductSellerDto.BarcodeList = _productBarcodeList;
            editProductSellerDto.EditProductSellerVariety = _productVarietyList;
            editProductSellerDto.EditProductSellerItems = _sellerProductItemWithCatDtos
                .Where(x => x.PropertyItemId.HasValue)
                .Select(x => new EditProductSellerItemDto
                {
                    Id = x.PropertyItemId ?? default,
                    ItemTitle = x.PropertyTitle,
                    ItemValue = x.PropertyItemTitle
                }).ToList();


            var authorizeCall = AppUtility.GetAuthorizeCall();
            var dialogs = AppUtility.GetDialog();
            var progressDialog = dialogs.Loading("بارگذاری..");
            var resultValue = await App.ServiceManager.EditProductSellerAsync(authorizeCall, editProductSellerDto);
            progressDialog?.Hide();
            progressDialog?.Dispose();


            // A null result means there was no server reply. Otherwise the server's messages are
            // shown on success or failure alike, and only success closes the page.
            if (resultValue == null)
            {
                dialogs.Toast("خطا در ارتباط با سرور");
                return;
            }

            dialogs.Toast(resultValue.Messages);
            if (resultValue.Status)
                AppUtility.PopPage(this);
        }

        /// <summary>
        /// Tapping a row asks before deleting. List.Remove deletes only the first equal string, so
        /// a barcode added twice, say "123", loses one copy per confirmed tap.
        /// </summary>
        private void LvProductBarcodeList_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            var barcode = e.ItemData.ToString();

            AppUtility.GetDialog().Confirm(new ConfirmConfig
            {
                Title = "هشدار",
                Message = "برای حذف " + barcode + " مطمئن هستید؟",
                OkText = "بلی",
                CancelText = "خیر",
                OnAction = result =>
                {
                    if (!result) return;
                    _productBarcodeList.Remove(barcode);
                    RefreshBarcodeListView();
                }
            });
        }

        private void BtnDelBarcode_OnClicked(object sender, EventArgs e)
        {
            // The row's trash button carries its barcode in AutomationId; it asks like a tap on the row.
            var barcode = AppUtility.GetAutomationId<ImageButton, string>(sender);

            AppUtility.GetDialog().Confirm(new ConfirmConfig
            {
                Title = "هشدار",
                Message = "برای حذف " + barcode + " مطمئن هستید؟",
                OkText = "بلی",
                CancelText = "خیر",
                OnAction = result =>
                {
                    if (!result) return;
                    _productBarcodeList.Remove(barcode);
                    RefreshBarcodeListView();
                }
            });
        }

        /// <summary>
        /// Setting ItemsSource to null and then back makes the list rebuild, because the same List
        /// object is reassigned after being changed in place. The work runs on the main thread so
        /// that dialog and scanner callbacks can call this method.
        /// </summary>
        private void RefreshBarcodeListView()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                LvProductBarcodeList.ItemsSource = null;
                LvProductBarcodeList.ItemsSource = _productBarcodeList;
            });
        }

        /// <summary>
        /// Scanned text is trimmed and appended with no duplicate check. The modal push is not
        /// awaited, so the handler returns while the scanner is still open.
        /// </summary>
        private void BtnAddBarcodeScanner_OnClicked(object sender, EventArgs e)
        {
            var scannerPage = new ScannerPage();
            scannerPage.ScanCompleted += (_, result) =>
            {
                _productBarcodeList.Add(result.Text.Trim());
                RefreshBarcodeListView();
            };
            Navigation.PushModalAsync(scannerPage);
        }

        /// <summary>
        /// Manual entry uses a numeric keyboard. Cancelling leaves the list unchanged; a confirmed
        /// value is trimmed and appended like a scanned one.
        /// </summary>
        private void BtnAddBarcode_OnClicked(object sender, EventArgs e)
        {
            AppUtility.GetDialog().Prompt(new PromptConfig
            {
                Message = "شماره بارکد محصول را وارد کنید",
                OkText = "ثبت",
                InputType = InputType.Number,
                Placeholder = "بارکد محصول",
                CancelText = "انصراف",
                OnAction = result =>
                {
                    if (!result.Ok) return;
                    _productBarcodeList.Add(result.Text.Trim());
                    RefreshBarcodeListView();
                }
            });
        }

        /// <summary>
        /// Picks a value for one category property. The property id comes from the tapped row's
        /// AutomationId, that property's allowed items are fetched, and a SearchPage lets the user
        /// choose one.
        /// </summary>
        private async void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            var propertyId = AppUtility.GetAutomationId<StackLayout>(sender);
            var stackLayout = (StackLayout) sender;
            // The value label is looked up by AutomationId among the row's direct children. If it
            // is missing, the choice is still stored but no label changes.
            var lblItemTitleValue =
                (Label) stackLayout.Children.FirstOrDefault(x => x.AutomationId == "LblItemTitleValue");


            var authorizeCall = AppUtility.GetAuthorizeCall();
            var sellerId = AppUtility.MySellerSummery.Id;
            var dialogs = AppUtility.GetDialog();
            var sellerPropItemWithPropCaller = new SellerPropItemWithPropCaller
            {
                AuthorizeCall = authorizeCall,
                PropertyId = propertyId,
                SellerId = sellerId
            };
            var progressDialog = dialogs.Loading("بارگذاری..");
            var resultValue =
                await App.ServiceManager.GetPropItemWithPropIdAsync(sellerPropItemWithPropCaller);
            progressDialog?.Hide();
            progressDialog?.Dispose();

            if (resultValue == null)
            {
                dialogs.Toast("خطا در ارتباط با سرور");
                return;
            }

            if (!resultValue.Status) return;
            var data = resultValue.ReturnData.ToString();
            var propItemWithPropDtos = AppUtility.Deserialize<List<SellerPropItemWithPropDto>>(data);
            var searchData = propItemWithPropDtos.Select(x => new SearchData
            {
                Id = x.PropertyItemId,
                Name = x.PropertyItemTitle
            }).ToList();

            var searchPage = new SearchPage(searchData);
            // On a successful choice, the first view-model entry with this property id gets the
            // chosen item's id and title. The working list is then rebuilt from the view model's
            // collection and a new view model is bound, so Save sees the choice.
            searchPage.SearchCompleted += (_, searchResult) =>
            {
                if (!searchResult.Status) return;

                var viewModel = (SellerProductItemWithCatViewModel)LvProductItemWithCat.BindingContext;
                var productItemWithCatDto =
                    viewModel.SellerProductItemWithCatDtoCollection.FirstOrDefault(x => x.PropertyId == propertyId);

                if (productItemWithCatDto == null) return;
                productItemWithCatDto.PropertyItemId = searchResult.Result.Id;
                productItemWithCatDto.PropertyItemTitle = searchResult.Result.Name;
                if (lblItemTitleValue != null)
                    lblItemTitleValue.Text = searchResult.Result.Name;

                _sellerProductItemWithCatDtos.Clear();

                _sellerProductItemWithCatDtos = new List<SellerProductItemWithCatDto>(viewModel.SellerProductItemWithCatDtoCollection);
                RefreshProductItemWithCatListView();
            };
            await Navigation.PushModalAsync(searchPage);
        }


        /// <summary>
        /// The image URL comes from the delete button's AutomationId and is sent to the server only
        /// after the user confirms.
        /// </summary>
        private void BtnDelProductImage_OnClicked(object sender, EventArgs e)
        {
            var imageUrl = AppUtility.GetAutomationId<ImageButton, string>(sender);

            AppUtility.GetDialog().Confirm(new ConfirmConfig
            {
                Message = "در صورت تایید عکس محصول حذف شده و امکان بازگشت وجود ندارد!",
                OkText = "تایید",
                CancelText = "انصراف",
                Title = "هشدار حذف",
                OnAction = b => { OnDeleteProductImage(b, imageUrl); }
            });
        }

        /// <summary>
        /// The server replies with the product's remaining image URLs, which replace the shown
        /// list. A false Status leaves the list as it was and shows no message.
        /// </summary>
        private async void OnDeleteProductImage(bool confirmed, string imageUrl)
        {
            if (!confirmed) return;


            var authorizeCall = AppUtility.GetAuthorizeCall();

            var dialogs = AppUtility.GetDialog();
            var removeProductImageCaller = new RemoveProductImageCaller
            {
                AuthorizeCall = authorizeCall,
                ProductId = _sellerProduct.ProductId,
                Image = imageUrl
            };

            var progressDialog = dialogs.Loading("بارگذاری..");
            var resultValue =
                await App.ServiceManager.RemoveProductImageAsync(removeProductImageCaller);
            progressDialog?.Hide();
            progressDialog?.Dispose();
            if (resultValue == null)
            {
                dialogs.Toast("خطا در ارتباط با سرور");
                return;
            }

            if (!resultValue.Status) return;

            var value = AppUtility.Deserialize<List<string>>(resultValue.ReturnData.ToString());
            LoadProductImages(value);
        }

        /// <summary>
        /// Setting the source to null and back forces the list to redraw even when the same List is
        /// passed in.
        /// </summary>
        private void LoadProductImages(List<string> productImages)
        {
            LvProductImages.ItemsSource = null;
            LvProductImages.ItemsSource = productImages;
        }

        /// <summary>
        /// Image add flow: a title prompt, then camera capture, then AddImageToList opens the
        /// editor, the editor's completion resizes and uploads, and the upload's reply refreshes
        /// the images. A blank title stops the flow before the camera opens.
        /// </summary>
        private void BtnTakePic_OnClicked(object sender, EventArgs e)
        {
            var dialogs = AppUtility.GetDialog();
          
                dialogs.Prompt(new PromptConfig
                {
                    IsCancellable = true,
                    Message = "لطفا برای عکس خود یک عنوان ثبت کنید",
                    OkText = "ثبت",
                    Placeholder = "عنوان عکس",
                    CancelText = "انصراف",
                    OnAction = async result =>
                    {
                        if (!result.Ok) return;
                        if (string.IsNullOrWhiteSpace(result.Value))
                        {
                            dialogs.Toast("عنوان عکس الزامی می باشد!");
                            return;
                        }

                        _imageTitle = result.Text;
                        var photo = await AppUtility.Tools.CapturePhoto();
                        await AddImageToList(photo);
                    }
                });
         
        }

        /// <summary>
        /// Sends the resized image with the title stored in _imageTitle. On success the server
        /// returns the full image list, which replaces the shown one.
        /// </summary>
        private async void UploadProductImage(string base64Image)
        {
            var authorizeCall = AppUtility.GetAuthorizeCall();

            var dialogs = AppUtility.GetDialog();


            var addProductImageCaller = new AddProductImageCaller
            {
                AuthorizeCall = authorizeCall,
                ProductId = _sellerProduct.ProductId,
                Base64 = base64Image,
                ImageTitle = _imageTitle
            };
            var progressDialog = dialogs.Loading("بارگذاری..");
            var resultValue = await App.ServiceManager.AddProductImageAsync(addProductImageCaller);
            progressDialog?.Hide();
            progressDialog?.Dispose();
            if (resultValue == null)
            {
                dialogs.Toast("خطا در ارتباط با سرور");
                return;
            }

            // A rejection shows the server's messages for three seconds.
            if (!resultValue.Status)
            {
                dialogs.Toast(resultValue.Messages, TimeSpan.FromSeconds(3));
                return;
            }

            var value = AppUtility.Deserialize<List<string>>(resultValue.ReturnData.ToString());
            LoadProductImages(value);
        }

        /// <summary>
        /// Same flow as BtnTakePic_OnClicked, except the photo comes from PickPhotoAsync instead of
        /// a camera capture.
        /// </summary>
        private void BtnSelectPic_OnClicked(object sender, EventArgs e)
        {
            var dialogs = AppUtility.GetDialog();
           
                dialogs.Prompt(new PromptConfig
                {
                    IsCancellable = true,
                    Message = "لطفا برای عکس خود یک عنوان ثبت کنید",
                    OkText = "ثبت",
                    Placeholder = "عنوان عکس",
                    CancelText = "انصراف",
                    OnAction = async result =>
                    {
                        if (!result.Ok) return;
                        if (string.IsNullOrWhiteSpace(result.Value))
                        {
                            dialogs.Toast("عنوان عکس الزامی می باشد!");
                            return;
                        }

                        _imageTitle = result.Text;
                        var photo = await AppUtility.Tools.PickPhotoAsync();
                        await AddImageToList(photo);
                    }
                });
        }

        /// <summary>
        /// async void because the editor's completion event calls it; resizing finishes before the
        /// upload starts.
        /// </summary>
        private async void ResizeAndUploadImage(Stream stream)
        {
            var base64Image = await AppUtility.ResizeImage(stream);
            UploadProductImage(base64Image);
        }

        /// <summary>
        /// A null photo, as from a cancelled capture or pick, ends the flow. The editor gets the
        /// photo's read stream, and its completion passes the edited stream on for resizing.
        /// </summary>
        private async Task AddImageToList(FileResult photo)
        {
            if (photo == null) return;
            var imageEditorPage = new ImageEditorPage(await photo.OpenReadAsync());
            imageEditorPage.EditImageCompleted += (_, editedStream) => { ResizeAndUploadImage(editedStream); };
            await Navigation.PushModalAsync(imageEditorPage);
        }


        private async void BtnAddVariety_OnClicked(object sender, EventArgs e)
        {
            // The product's category is known only once it has loaded.
            if (_editProductSellerDto == null) return;
            // The popup gets the item ids the varieties already use, along with the category id;
            // null as the last argument opens it for adding.
            var list = _productVarietyList
                .Select(x => x.PropertyItemId)
                .ToList();

            var popup = new EditProductVarietyPopup(_editProductSellerDto.CatId, list, null);
            popup.PopupAddCompleted += EditProductVarietyPopup_PopupAddCompleted;
            await Navigation.PushModalAsync(popup);
        }

        /// <summary>
        /// Appends the variety the popup returns and redraws the list.
        /// </summary>
        private void EditProductVarietyPopup_PopupAddCompleted(object sender, EditProductSellerVarietyDto e)
        {
            _productVarietyList.Add(e);
            RefreshVarietyListView();
        }

        /// <summary>
        /// Tapping a variety opens the popup with that entry, wired for edit and remove. It reads
        /// CatId, so it depends on loading having succeeded.
        /// </summary>
        private async void LvProductVariety_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (!(e.ItemData is EditProductSellerVarietyDto editProductSellerVarietyDto)) return;
            var list = _productVarietyList.Select(x => x.PropertyItemId).ToList();

            var popup = new EditProductVarietyPopup(_editProductSellerDto.CatId, list, editProductSellerVarietyDto);
            popup.PopupEditCompleted += EditProductVarietyPopup_PopupEditCompleted;
            popup.PopupRemoveCompleted += EditProductVarietyPopup_PopupRemoveCompleted;
            await Navigation.PushModalAsync(popup);
        }

        private void EditProductVarietyPopup_PopupRemoveCompleted(object sender, EditProductSellerVarietyDto e)
        {
            _productVarietyList.Remove(e);
            RefreshVarietyListView();
        }

        /// <summary>
        /// Item1 is the entry before editing and Item2 is the result. Removing then appending moves
        /// the edited variety to the end, so a list A, B, C with B edited becomes A, C, B'.
        /// </summary>
        private void EditProductVarietyPopup_PopupEditCompleted(object sender,
            Tuple<EditProductSellerVarietyDto, EditProductSellerVarietyDto> e)
        {
            _productVarietyList.Remove(e.Item1);
            _productVarietyList.Add(e.Item2);
            RefreshVarietyListView();
        }

        private void RefreshVarietyListView()
        {
            LvProductVariety.ItemsSource = null;
            LvProductVariety.ItemsSource = _productVarietyList;
        }

        /// <summary>
        /// Builds a new view model over the working list each time; clearing the binding first
        /// makes the list view rebind.
        /// </summary>
        private void RefreshProductItemWithCatListView()
        {
            LvProductItemWithCat.BindingContext = null;
            var productItemWithCatViewModel = new SellerProductItemWithCatViewModel(_sellerProductItemWithCatDtos);
            LvProductItemWithCat.BindingContext = productItemWithCatViewModel;
        }

        /// <summary>
        /// Items that are not strings are ignored; a tapped image opens in a modal page.
        /// </summary>
        private void LvProductImages_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (!(e.ItemData is string imageUrl)) return;
            Navigation.PushModalAsync(new ViewImagePage(imageUrl));
        }


        /// <summary>
        /// Number entries show plain digits while focused: grouping commas are stripped so the
        /// value can be edited and parsed.
        /// </summary>
        private void Entry_OnFocused(object sender, FocusEventArgs e)
        {
            if (!(sender is Entry entry)) return;
            entry.Text = entry.Text?.Replace(",", "");
        }

        /// <summary>
        /// On leaving, a value that parses as a long is shown grouped, e.g. 1250000 becomes
        /// 1,250,000 in a culture that groups with commas. Text that does not parse is left as
        /// typed.
        /// </summary>
        private void Entry_OnUnfocused(object sender, FocusEventArgs e)
        {
            if (!(sender is Entry entry)) return;
            if (long.TryParse(entry.Text, out var result)) entry.Text = result.ToString("N0");
        }

        /// <summary>
        /// Formats text set while the entry is not focused, such as text set by binding. Setting
        /// Text here raises TextChanged again, but long.TryParse with default styles rejects the
        /// grouped text, so it is not reformatted a second time.
        /// </summary>
        private void Entry_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!(sender is Entry entry)) return;
            // Skipped while the user is typing, so digits are not regrouped under the cursor.
            if (entry.IsFocused) return;
            if (long.TryParse(entry.Text, out var result)) entry.Text = result.ToString("N0");
        }
    }
}
