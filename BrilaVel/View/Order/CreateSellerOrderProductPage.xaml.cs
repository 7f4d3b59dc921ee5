/*
 * Builds a seller order product from a name, a category, a unit, a list of items and photos, then
 * sends it to the service. The page's BindingContext holds one CreateOrderProductSellerDto that
 * every handler casts back and changes, then clears and reassigns so the bindings refresh.
 * Category and unit come from service lists shown in a modal SearchPage, whose completion event
 * writes the chosen Id back. Photos flow from capture or pick, through ImageEditorPage, into
 * SpillToDisk, which writes a jpg file and queues a base64 copy in _wantUploadImages for BtnSave
 * to send.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BrilaVel.Library;
using BrilaVel.Model;
using BrilaVel.MyControls.MyPopup;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;
using Syncfusion.ListView.XForms;
using WelbeTra.Dto.Seller;
using WelbeTra.Enum;
using Rg.Plugins.Popup.Extensions;

namespace BrilaVel.View.Order
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateSellerOrderProductPage : ContentPage
    {
        /// <summary>
        /// Folder for edited photos. The page deletes it recursively when it is built and after a
        /// successful save, so the files only last for one session of the page.
        /// </summary>
        private readonly string _imageDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
        /// <summary>
        /// Photos queued for upload, in the order they were added. ImagePath is used for the
        /// preview and ImageBase64 is what gets sent. The same list is the ItemsSource of
        /// LvOrderProductImages.
        /// </summary>
        private readonly List<UserWantUploadImage> _wantUploadImages = new List<UserWantUploadImage>();

        public CreateSellerOrderProductPage()
        {
            InitializeComponent();
            InitImageTemplate();
            LvOrderProductItem.ItemTemplate = new DataTemplate(new OrderProductItemTemplate().LoadDataTemplate);
            AppUtility.CheckNetAndPopPage(this);
            // Starts with an empty DTO. Every handler below casts BindingContext back to this
            // type.
            var createProductSellerDto = new CreateOrderProductSellerDto();
            BindingContext = createProductSellerDto;
            // Clears files left over from an earlier session before any new photo is written.
            if (Directory.Exists(_imageDirectory))
                Directory.Delete(_imageDirectory, true);
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true below swallows the hardware back press. The page pops only if the
            // user confirms, which is when OnAction gets true.
            AppUtility.GetDialog().Confirm(new ConfirmConfig
            {
                Message = "برای خروج مطمئن هستید؟",
                OkText = "بلی",
                CancelText = "خیر",
                OnAction = b =>
                {
                    if (!b)
                        return;

                    AppUtility.PopPage(this);
                }
            });

            return true;
        }

        /// <summary>
        /// The on-screen back button pops at once, with no confirmation.
        /// </summary>
        private void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
            AppUtility.PopPage(this);
        }

        #region -> BtnSave_OnClicked

        private async void BtnSave_OnClicked(object sender, EventArgs e)
        {
            var dialogs = AppUtility.GetDialog();
            var createProductSellerDto = (CreateOrderProductSellerDto)BindingContext;
            // The check returns true when a required field is missing, so true means the save
            // stops here.
            if (CheckOrderProductSellerDto(createProductSellerDto))
            {
                dialogs.Toast("لطفا موارد ستاره دار را تکمیل کنید");
                return;
            }

            var authorize = AppUtility.GetAuthorizeCall();
            // Shop id and images are filled in just before sending, so they match the current
            // seller and the image list as it is now.
            createProductSellerDto.ShopId = AppUtility.MySellerSummery.Id;
            createProductSellerDto.ImagesList = GetCreateOrderProductImages(_wantUploadImages);
            var pd = dialogs.Loading("بارگذاری..");
            var result = await App.ServiceManager.CreateOrderProductSellerAsync(authorize, createProductSellerDto);
            // The loading dialog is closed before the result is checked, so it goes away on every
            // path.
            pd?.Hide();
            pd?.Dispose();
            // A null result is shown as a connection error. Otherwise the server's message is
            // always shown, and the page pops only when Status is true.
            if (result != null)
            {
                dialogs.Toast(result.Messages);
                if (!result.Status)
                    return;
                AppUtility.PopPage(this);

                // Photo files are removed only after a successful save. After a failure they stay,
                // so the user can retry.
                if (Directory.Exists(_imageDirectory))
                    Directory.Delete(_imageDirectory, true);
            }
            else
            {
                dialogs.Toast("خطا در ارتباط با سرور");
            }
        }

        #endregion

        #region -> GetProductImages

        /// <summary>
        /// Maps each queued image to a DTO with its base64 and the format fixed to Jpg. An empty
        /// list gives an empty list.
        /// </summary>
        private List<CreateOrderProductImageDto> GetCreateOrderProductImages(
            List<UserWantUploadImage> uploadImages)
        {
            var images = uploadImages.Select(x => new CreateOrderProductImageDto
            {
                Base64 = x.ImageBase64,
                ImageFormat = ImageFormat.Jpg,
            }).ToList();
            return images;
        }

        #endregion

        #region -> Check Data

        /// <summary>
        /// Returns true on the first missing field. These are a blank name, a null or empty item
        /// list, a category that is null or 0, or a unit of 0. For example, a name "x" with one
        /// item and OrderShopCatId null returns true.
        /// </summary>
        private bool CheckOrderProductSellerDto(CreateOrderProductSellerDto createProductSellerDto)
        {
            if (string.IsNullOrWhiteSpace(createProductSellerDto.Name)) return true;
            if (createProductSellerDto.CreateOrderProductSellerItems == null) return true;
            if (createProductSellerDto.CreateOrderProductSellerItems.Count == 0) return true;
            if (createProductSellerDto.OrderShopCatId == null || createProductSellerDto.OrderShopCatId == 0)
                return true;
            if (createProductSellerDto.UnitId == 0) return true;

            return false;
        }

        #endregion

        #region -> OrderShopCat

        /// <summary>
        /// On a non-null result whose Status is false, the handler returns without any message.
        /// Otherwise ReturnData is turned into a string and deserialized, and each category's Title
        /// becomes the Name shown in SearchPage.
        /// </summary>
        private async void LblGroup_OnTapped(object sender, EventArgs e)
        {
            var request = new SellerOrderProductCatCallerDto
            {
                AuthorizeCall = AppUtility.GetAuthorizeCall(),
                ShopId = AppUtility.MySellerSummery.Id
            };

            var dialogs = AppUtility.GetDialog();
            var pd = dialogs.Loading("بارگذاری..");
            var result = await App.ServiceManager.GetSellerOrderProductCatsAsync(request);
            pd?.Hide();
            pd?.Dispose();
            if (result != null)
            {
                if (!result.Status)
                    return;
                var catList = AppUtility.Deserialize<List<SellerOrderProductCatDto>>(result.ReturnData.ToString());
                var dataSource = catList.Select(x => new SearchData { Id = x.Id, Name = x.Title }).ToList();

                var page = new SearchPage(dataSource);
                // The handler is attached to a new SearchPage on each tap, so it fires once per
                // opened page.
                page.SearchCompleted += SearchGroupPage_SearchCompleted;
                await Navigation.PushModalAsync(page);
            }
            else
            {
                dialogs.Toast("خطا در ارتباط با سرور");
            }
        }

        /// <summary>
        /// Runs only when the search reports Status true. The id goes into the DTO, and the label
        /// text is set directly.
        /// </summary>
        private void SearchGroupPage_SearchCompleted(object sender, SearchResult<SearchData> e)
        {
            if (e.Status)
            {
                var createProductSellerDto =
                    (CreateOrderProductSellerDto)BindingContext;
                createProductSellerDto.OrderShopCatId = e.Result.Id;
                LblOrderShopCat.Text = e.Result.Name;
                // Assigning the same instance again would not count as a change. Setting null
                // first makes the bindings read the updated DTO again.
                BindingContext = null;
                BindingContext = createProductSellerDto;
            }
        }

        #endregion

        #region -> Unit

        /// <summary>
        /// Same flow as the category picker, but the request is only the authorize call.
        /// </summary>
        private async void LblUnit_OnTapped(object sender, EventArgs e)
        {
            var request = AppUtility.GetAuthorizeCall();
            var dialogs = AppUtility.GetDialog();
            var pd = dialogs.Loading("بارگذاری..");
            var result = await App.ServiceManager.GetSellerUnitsAsync(request);
            pd?.Hide();
            pd?.Dispose();
            if (result != null)
            {
                if (!result.Status)
                    return;
                var unitList = AppUtility.Deserialize<List<SellerUnitDto>>(result.ReturnData.ToString());
                var dataSource = unitList.Select(x => new SearchData { Id = x.Id, Name = x.Title }).ToList();

                var page = new SearchPage(dataSource);
                page.SearchCompleted += SearchUnitPage_SearchCompleted;
                await Navigation.PushModalAsync(page);
            }
            else
            {
                dialogs.Toast("خطا در ارتباط با سرور");
            }
        }

        private void SearchUnitPage_SearchCompleted(object sender, SearchResult<SearchData> e)
        {
            if (e.Status)
            {
                var createProductSellerDto =
                    (CreateOrderProductSellerDto)BindingContext;
                createProductSellerDto.UnitId = e.Result.Id;
                LblUnit.Text = e.Result.Name;
                BindingContext = null;
                BindingContext = createProductSellerDto;
            }
        }

        #endregion

        #region -> BtnAddOrderProductItem_OnClicked

        private async void BtnAddOrderProductItem_OnClicked(object sender, EventArgs e)
        {
            // Passing null opens the popup for a new item, so only the add event is handled.
            var popup = new CreateOrderProductItemPopup(null);
            popup.PopupAddCompleted += CreateOrderProductItemPopup_PopupAddCompleted;
            await Navigation.PushPopupAsync(popup);
        }

        private void CreateOrderProductItemPopup_PopupAddCompleted(object sender,
            CreateOrderProductItemSellerDto e)
        {
            if (BindingContext == null)
                return;
            var createProductSellerDto =
                (CreateOrderProductSellerDto)BindingContext;
            // The item list is created the first time an item is added.
            createProductSellerDto.CreateOrderProductSellerItems ??= new List<CreateOrderProductItemSellerDto>();
            createProductSellerDto.CreateOrderProductSellerItems.Add(e);
            BindingContext = null;
            BindingContext = createProductSellerDto;
        }

        #endregion

        #region -> LvOrderProductItem_OnItemTapped

        private async void LvOrderProductItem_OnItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            if (e.ItemData == null)
                return;
            var item = (CreateOrderProductItemSellerDto)e.ItemData;
            if (item == null)
                return;
            // An existing item opens the same popup with that item, and the edit and remove events
            // are handled.
            var popup = new CreateOrderProductItemPopup(item);
            popup.PopupEditCompleted += CreateOrderProductItemPopup_PopupEditCompleted;
            popup.PopupRemoveCompleted += CreateOrderProductItemPopup_PopupRemoveCompleted;
            await Navigation.PushPopupAsync(popup);
        }

        private void CreateOrderProductItemPopup_PopupRemoveCompleted(object sender,
            CreateOrderProductItemSellerDto e)
        {
            DeleteOrderProductItem(e);
        }

        private void CreateOrderProductItemPopup_PopupEditCompleted(object sender,
            Tuple<CreateOrderProductItemSellerDto, CreateOrderProductItemSellerDto> e)
        {
            var createProductSellerDto = (CreateOrderProductSellerDto)BindingContext;
            // The old item is found by GID and removed, then the edited copy is appended. The
            // edited item therefore moves to the end of the list. If no GID matches, nothing is
            // removed but the new item is still added.
            var item = createProductSellerDto.CreateOrderProductSellerItems.Find(x => x.GID == e.Item1.GID);
            createProductSellerDto.CreateOrderProductSellerItems.Remove(item);
            createProductSellerDto.CreateOrderProductSellerItems.Add(e.Item2);
            BindingContext = null;
            BindingContext = createProductSellerDto;
        }

        /// <summary>
        /// The item is removed only after the user confirms. Remove uses the list's equality check
        /// on the instance passed by the popup.
        /// </summary>
        private void DeleteOrderProductItem(CreateOrderProductItemSellerDto createOrderProductItem)
        {
            AppUtility.GetDialog().Confirm(new ConfirmConfig
            {
                Title = "هشدار",
                Message = "برای حذف مطمئن هستید؟",
                OkText = "بلی",
                CancelText = "خیر",
                OnAction = result =>
                {
                    if (!result)
                        return;
                    var createProductSellerDto = (CreateOrderProductSellerDto)BindingContext;
                    createProductSellerDto.CreateOrderProductSellerItems.Remove(createOrderProductItem);
                    BindingContext = null;
                    BindingContext = createProductSellerDto;
                }
            });
        }

        #endregion

        #region -> Product Image

        #region -> BtnTakePic_OnClicked

        private async void BtnTakePic_OnClicked(object sender, EventArgs e)
        {
            // A null photo is ignored inside AddImageToList.
            var photo = await AppUtility.Tools.CapturePhoto();
            await AddImageToList(photo);
        }

        #endregion

        #region -> BtnSelectPic_OnClicked

        private async void BtnSelectPic_OnClicked(object sender, EventArgs e)
        {
            var photo = await AppUtility.Tools.PickPhotoAsync();
            await AddImageToList(photo);
        }

        #endregion

        #region -> AddImageToList

        /// <summary>
        /// Opens the photo and passes the stream to the editor. A photo is stored only when the
        /// editor raises EditImageCompleted, so closing the editor without finishing adds nothing.
        /// </summary>
        private async Task AddImageToList(FileResult photo)
        {
            if (photo == null)
                return;

            var stream = await photo.OpenReadAsync();
            var page = new ImageEditorPage(stream);
            page.EditImageCompleted += (_, editedStream) =>
            {
                SpillToDisk(editedStream);
            };
            await Navigation.PushModalAsync(page);
        }

        #endregion

        #region -> SpillToDisk

        /// <summary>
        /// Resizes the stream into base64 first, then copies the same stream into a new jpg with a
        /// GUID name. The file stream is disposed in finally even if the copy fails. Afterwards the
        /// entry is queued, and ItemsSource is reset to null and back so the list view reads the
        /// same List instance again.
        /// </summary>
        private async void SpillToDisk(Stream stream)
        {
            var base64 = await AppUtility.ResizeImage(stream);
            if (!Directory.Exists(_imageDirectory))
                Directory.CreateDirectory(_imageDirectory);
            var imagePath = Path.Combine(_imageDirectory, $"{Guid.NewGuid()}.jpg");
            var destinationStream = File.Create(imagePath);
            try
            {
                await stream.CopyToAsync(destinationStream);
            }
            finally
            {
                await destinationStream.DisposeAsync();
            }
            await stream.DisposeAsync();

            var wantUploadImage = new UserWantUploadImage { ImagePath = imagePath, ImageBase64 = base64 };
            _wantUploadImages.Add(wantUploadImage);
            LvOrderProductImages.ItemsSource = null;
            LvOrderProductImages.ItemsSource = _wantUploadImages;
        }

        #endregion

        #region -> Delete Images

        private void BtnDelProductImage_OnClicked(object sender, EventArgs e)
        {
            // Each delete button's AutomationId carries the image's Guid. An empty or unknown id
            // is ignored.
            var id = AppUtility.GetGuidAutomationId<ImageButton>(sender);
            if (id == Guid.Empty)
                return;
            var uploadImage = _wantUploadImages.FirstOrDefault(x => x.Id == id);
            if (uploadImage == null)
                return;
            // Only the queue entry is removed here. Its file stays on disk until the folder is
            // cleared.
            _wantUploadImages.Remove(uploadImage);
            LvOrderProductImages.ItemsSource = null;
            LvOrderProductImages.ItemsSource = _wantUploadImages;
        }

        #endregion

        #region -> LvOrderProductImages_OnItemTapped

        private void LvOrderProductImages_OnItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            // Previews the photo from its file path rather than its base64. The modal push is not
            // awaited.
            var item = e.ItemData as UserWantUploadImage;
            if (item == null) return;
            Navigation.PushModalAsync(new ViewImagePage(item.ImagePath));
        }

        #endregion

        #endregion
    }
}
