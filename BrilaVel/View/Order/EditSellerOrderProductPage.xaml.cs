/*
 * Edits one seller order product by fetching its editable record from the service and making it
 * the page's BindingContext, which then holds all local edits until Save sends it back. Group and
 * unit are chosen through a SearchPage, and variety items through popups; each picker or popup
 * raises an event whose handler changes the bound DTO and then resets BindingContext to null and
 * back so bindings re-read it. Images take a separate path: a title prompt, then camera or
 * gallery, then ImageEditorPage, then a resize to base64 and an immediate upload. The server's
 * reply to each image add or remove replaces the image list, so image changes never wait for Save.
 * The prompt stores its title in a field that the later upload reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using BrilaVel.Library;
using BrilaVel.Model;
using BrilaVel.Model.Orders;
using BrilaVel.MyControls.MyPopup;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;
using WelbeTra.Dto.Seller.Order;
using Rg.Plugins.Popup.Extensions;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using StackLayout = Xamarin.Forms.StackLayout;
using ItemTappedEventArgs = Syncfusion.ListView.XForms.ItemTappedEventArgs;

namespace BrilaVel.View.Order
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditSellerOrderProductPage : ContentPage
    {
        /// <summary>
        /// Only this product's Id is read, as the key for loading and for the image add and remove
        /// calls.
        /// </summary>
        private readonly SellerOrderProduct _sellerOrderProduct;
        /// <summary>
        /// Set by the photo prompts and read later by UploadOrderProductImage once the editor
        /// finishes, so the upload sends whatever title was stored last.
        /// </summary>
        private string _imageTitle;
        readonly string _imageDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);

        public EditSellerOrderProductPage(SellerOrderProduct sellerOrderProduct)
        {
            _sellerOrderProduct = sellerOrderProduct;
            InitializeComponent();
            LvOrderProductImages.ItemTemplate = new DataTemplate(LoadDataTemplate);
            LvOrderProductItem.ItemTemplate = new DataTemplate(CreateOrderProductItemCell);
            AppUtility.CheckNetAndPopPage(this);
            // LoadData is async void, so the constructor returns before the fetch ends and
            // BindingContext stays null until then; the null checks in the handlers cover that
            // window.
            LoadData(sellerOrderProduct);
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true always swallows the hardware back press; the page closes only through
            // the confirm callback.
            AppUtility.GetDialog().Confirm(new ConfirmConfig()
            {
                Message = "برای خروج مطمئن هستید؟",
                OkText = "بلی",
                CancelText = "خیر",
                OnAction = (b =>
                {
                    // Declining leaves the page open with its unsaved edits intact.
                    if (!b) return;
                    AppUtility.PopPage(this);
                })
            });
            return true;
        }

        /// <summary>
        /// Wraps the awaitable loader so the constructor can start it without awaiting.
        /// </summary>
        private async void LoadData(SellerOrderProduct sellerOrderProduct)
        {
            await LoadSellerOrderProduct(sellerOrderProduct);
        }

        private async Task LoadSellerOrderProduct(SellerOrderProduct sellerOrderProduct)
        {
            var dialogs = AppUtility.GetDialog();
            var authorizeCall = AppUtility.GetAuthorizeCall();

            // The loading dialog is hidden and disposed before the result is checked, so it closes
            // on every outcome that returns.
            var progressDialog = dialogs.Loading("بارگذاری..");
            var result = await App.ServiceManager.GetOrderProductSellerAsync(authorizeCall, sellerOrderProduct.Id);
            progressDialog?.Hide();
            progressDialog?.Dispose();

            // A null or failed result returns silently with no toast, leaving the page unbound;
            // Save and the pickers then do nothing.
            if (result == null) return;
            if (!result.Status) return;

            // ReturnData is rendered to a string and deserialized; this DTO becomes the single
            // editable state that Save later sends.
            var order = AppUtility.Deserialize<EditOrderProductSellerDto>(result.ReturnData.ToString());
            BindingContext = order;
            LoadOrderProductImages(order.ImagesList);
        }

        private void LoadOrderProductImages(List<string> orderProductImages)
        {
            // Clearing the source first makes the list view rebuild even if the same list
            // reference is assigned again.
            LvOrderProductImages.ItemsSource = null;
            LvOrderProductImages.ItemsSource = orderProductImages;
        }

        private void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
            AppUtility.PopPage(this);
        }

        private async void BtnSave_OnClicked(object sender, EventArgs e)
        {
            var dialogs = AppUtility.GetDialog();

            // Nothing is saved while the product has not loaded.
            var editOrderProductSellerDto = BindingContext as EditOrderProductSellerDto;
            if (editOrderProductSellerDto == null) return;
            var authorizeCall = AppUtility.GetAuthorizeCall();

            // At least one variety is required; with an empty list a toast is shown and nothing is
            // sent.
            if (editOrderProductSellerDto.EditOrderProductSellerItems.Count == 0)
            {
                dialogs.Toast("لطفا حداقل یک تنوع تعریف کنید");
                return;
            }

            var progressDialog = dialogs.Loading("بارگذاری..");
            // The whole bound DTO is sent, carrying the group, unit and variety changes made
            // locally since loading.
            var result = await App.ServiceManager.EditOrderProductSellerAsync(authorizeCall, editOrderProductSellerDto);
            progressDialog?.Hide();
            progressDialog?.Dispose();

            if (result != null)
            {
                // The server's message is shown on success and failure alike, but the page closes
                // only when Status is true, so a rejected save can be corrected and retried.
                dialogs.Toast(result.Messages);
                if (result.Status) AppUtility.PopPage(this);
            }
            else
            {
                dialogs.Toast("خطا در ارتباط با سرور");
            }
        }

        private async void LblGroup_OnTapped(object sender, EventArgs e)
        {
            // Categories are requested for the seller's own shop, taken from the cached seller
            // summary.
            var caller = new SellerOrderProductCatCallerDto()
            {
                AuthorizeCall = AppUtility.GetAuthorizeCall(),
                ShopId = AppUtility.MySellerSummery.Id
            };

            var dialogs = AppUtility.GetDialog();

            var progressDialog = dialogs.Loading("بارگذاری..");
            var result = await App.ServiceManager.GetSellerOrderProductCatsAsync(caller);
            progressDialog?.Hide();
            progressDialog?.Dispose();

            if (result != null)
            {
                // A failed status ends here with no message and no navigation.
                if (result.Status)
                {
                    List<SellerOrderProductCatDto>
                        orderProductCats = AppUtility.Deserialize<List<SellerOrderProductCatDto>>(result.ReturnData
                            .ToString());

                    // Categories are mapped to generic Id and Name pairs so the same SearchPage
                    // serves both the group and the unit picker.
                    var searchOrderProductGroupPage = new SearchPage(orderProductCats.Select(x => new SearchData()
                    {
                        Id = x.Id,
                        Name = x.Title,
                    }).ToList());
                    // A new SearchPage is built on every tap, so this subscription belongs only to
                    // that instance.
                    searchOrderProductGroupPage.SearchCompleted += SearchGroupPage_SearchCompleted;
                    await Navigation.PushModalAsync(searchOrderProductGroupPage);
                }
            }
            else
            {
                dialogs.Toast("خطا در ارتباط با سرور");
            }
        }

        private void SearchGroupPage_SearchCompleted(object sender, SearchResult<SearchData> e)
        {
            // A result with Status false leaves the DTO unchanged.
            if (!e.Status) return;
            var editOrderProductSellerDto = BindingContext as EditOrderProductSellerDto;
            if (editOrderProductSellerDto == null) return;

            editOrderProductSellerDto.OrderShopCatId = e.Result.Id;
            editOrderProductSellerDto.OrderShopCat = e.Result.Name;

            // Reassigning the same instance would not count as a BindingContext change, so null is
            // set first to make every binding re-read the new id and name.
            BindingContext = null;
            BindingContext = editOrderProductSellerDto;
        }

        private async void LblUnit_OnTapped(object sender, EventArgs e)
        {
            var authorizeCall = AppUtility.GetAuthorizeCall();
            var dialogs = AppUtility.GetDialog();
            var progressDialog = dialogs.Loading("بارگذاری..");
            // Units are fetched without a shop id, unlike the category call.
            var result = await App.ServiceManager.GetSellerUnitsAsync(authorizeCall);
            progressDialog?.Hide();
            progressDialog?.Dispose();

            if (result != null)
            {
                // A failed status returns silently, as in the group picker.
                if (!result.Status) return;
                List<SellerUnitDto> sellerUnits = AppUtility.Deserialize<List<SellerUnitDto>>(result.ReturnData.ToString());

                var searchUnitPage = new SearchPage(sellerUnits.Select(x => new SearchData()
                {
                    Id = x.Id,
                    Name = x.Title,
                }).ToList());
                searchUnitPage.SearchCompleted += SearchUnitPage_SearchCompleted;
                await Navigation.PushModalAsync(searchUnitPage);
            }
            else
            {
                dialogs.Toast("خطا در ارتباط با سرور");
            }
        }

        /// <summary>
        /// Mirrors the group handler: nothing changes while the product has not loaded.
        /// </summary>
        private void SearchUnitPage_SearchCompleted(object sender, SearchResult<SearchData> e)
        {
            if (!e.Status) return;

            var editOrderProductSellerDto = BindingContext as EditOrderProductSellerDto;
            if (editOrderProductSellerDto == null) return;

            // Both id and display name are copied so the saved id and the shown label agree.
            editOrderProductSellerDto.UnitId = e.Result.Id;
            editOrderProductSellerDto.Unit = e.Result.Name;

            BindingContext = null;
            BindingContext = editOrderProductSellerDto;
        }

        private async void BtnAddOrderProductItem_OnClicked(object sender, EventArgs e)
        {
            // A null item opens the popup for a new variety, and only the add event is wired.
            var editOrderProductItemPopup = new EditOrderProductItemPopup(null);
            editOrderProductItemPopup.PopupAddCompleted += EditOrderProductItemPopup_PopupAddCompleted;
            await Navigation.PushPopupAsync(editOrderProductItemPopup);
        }

        private void EditOrderProductItemPopup_PopupAddCompleted(object sender,
            EditOrderProductItemSellerDto e)
        {
            var editOrderProductSellerDto = BindingContext as EditOrderProductSellerDto;
            if (editOrderProductSellerDto == null) return;
            // New varieties are appended at the end of the list.
            editOrderProductSellerDto.EditOrderProductSellerItems.Add(e);

            BindingContext = null;
            BindingContext = editOrderProductSellerDto;
        }

        private async void LvOrderProductItem_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Taps whose data is not a variety item are ignored.
            if (!(e.ItemData is EditOrderProductItemSellerDto editOrderProductItemSellerDto)) return;


            // The tapped item is passed in, and only the edit and remove events are wired for it.
            var editOrderProductItemPopup = new EditOrderProductItemPopup(editOrderProductItemSellerDto);
            editOrderProductItemPopup.PopupEditCompleted += EditOrderProductItemPopup_PopupEditCompleted;
            editOrderProductItemPopup.PopupRemoveCompleted += EditOrderProductItemPopup_PopupRemoveCompleted;
            await Navigation.PushPopupAsync(editOrderProductItemPopup);
        }

        private void EditOrderProductItemPopup_PopupRemoveCompleted(object sender,
            EditOrderProductItemSellerDto e)
        {
            // Removal still asks for confirmation before the list changes.
            DeleteOrderProductItem(e);
        }

        private void EditOrderProductItemPopup_PopupEditCompleted(object sender,
            Tuple<EditOrderProductItemSellerDto, EditOrderProductItemSellerDto> e)
        {
            // A direct cast is enough here because items can only be tapped once the DTO is bound.
            var editOrderProductSellerDto = (EditOrderProductSellerDto) BindingContext;
            // The popup returns the original item and its edited copy; the entry with the
            // original's GID is removed and the copy appended, so an edited item moves to the end.
            // With no match, Remove(null) changes nothing and the copy is still added.
            var item = editOrderProductSellerDto.EditOrderProductSellerItems.Find(x => x.GID == e.Item1.GID);
            editOrderProductSellerDto.EditOrderProductSellerItems.Remove(item);
            editOrderProductSellerDto.EditOrderProductSellerItems.Add(e.Item2);

            BindingContext = null;
            BindingContext = editOrderProductSellerDto;
        }

        private void LvOrderProductItem_OnItemDoubleTapped(object sender, ItemDoubleTappedEventArgs e)
        {
        }

        private void DeleteOrderProductItem(EditOrderProductItemSellerDto editOrderProductItem)
        {
            AppUtility.GetDialog().Confirm(new ConfirmConfig
            {
                Title = "هشدار",
                Message = "برای حذف مطمئن هستید؟",
                OkText = "بلی",
                CancelText = "خیر",
                OnAction = result =>
                {
                    if (result)
                    {
                        var editOrderProductSellerDto = (EditOrderProductSellerDto) BindingContext;
                        // List.Remove goes by Equals, so only an entry that is the same object, or
                        // compares equal, is removed; otherwise the list is left unchanged.
                        editOrderProductSellerDto.EditOrderProductSellerItems.Remove(editOrderProductItem);
                        BindingContext = null;
                        BindingContext = editOrderProductSellerDto;
                    }
                }
            });
        }

        private void BtnDelProductImage_OnClicked(object sender, EventArgs e)
        {
            // The image URL travels in the button's AutomationId.
            string imageUrl = AppUtility.GetAutomationId<ImageButton, string>(sender);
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
        /// The deletion happens on the server as soon as it is confirmed and is not tied to Save,
        /// so leaving without saving does not bring the image back.
        /// </summary>
        private async void OnDeleteProductImage(bool confirmed, string imageUrl)
        {
            if (!confirmed) return;

            var authorizeCall = AppUtility.GetAuthorizeCall();
            var dialogs = AppUtility.GetDialog();

            RemoveOrderProductImageCaller caller = new RemoveOrderProductImageCaller()
            {
                AuthorizeCall = authorizeCall,
                OrderProductId = _sellerOrderProduct.Id,
                Image = imageUrl
            };

            var progressDialog = dialogs.Loading("بارگذاری..");
            var result = await App.ServiceManager.RemoveOrderProductImageAsync(caller);

            progressDialog?.Hide();
            progressDialog?.Dispose();

            if (result != null)
            {
                // On success the server returns the remaining image URLs, which replace the
                // displayed list; a failed status returns silently.
                if (!result.Status) return;

                List<string> images =
                    AppUtility.Deserialize<List<string>>(result.ReturnData.ToString());
                LoadOrderProductImages(images);
            }
            else
            {
                dialogs.Toast("خطا در ارتباط با سرور");
            }
        }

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
                    // Cancelling the prompt ends the flow before the camera opens.
                    if (!result.Ok) return;
                    // A blank or whitespace-only title is refused and the camera is never opened.
                    if (string.IsNullOrWhiteSpace(result.Value))
                    {
                        dialogs.Toast("عنوان عکس الزامی می باشد!");
                        return;
                    }

                    _imageTitle = result.Text;
                    // A null photo is ignored by AddImageToList, so a cancelled capture just ends
                    // the flow.
                    var photo = await AppUtility.Tools.CapturePhoto();
                    await AddImageToList(photo);
                }
            });
        }

        /// <summary>
        /// Builds the add-image call from the product Id, the base64 data and the stored title,
        /// then shows the returned image list.
        /// </summary>
        private async void UploadOrderProductImage(string base64Image)
        {
            var authorizeCall = AppUtility.GetAuthorizeCall();
            var dialogs = AppUtility.GetDialog();

            AddOrderProductImageCaller caller = new AddOrderProductImageCaller()
            {
                AuthorizeCall = authorizeCall,
                OrderProductId = _sellerOrderProduct.Id,
                Base64 = base64Image,
                ImageTitle = _imageTitle
            };

            var progressDialog = dialogs.Loading("بارگذاری..");
            var result = await App.ServiceManager.AddOrderProductImageAsync(caller);

            progressDialog?.Hide();
            progressDialog?.Dispose();

            if (result != null)
            {
                if (!result.Status)
                {
                    // Unlike the other calls, a failed upload shows the server's own message, kept
                    // for three seconds.
                    dialogs.Toast(result.Messages, TimeSpan.FromSeconds(3));
                    return;
                }

                // The server replies with the full updated URL list, which replaces the displayed
                // one rather than being merged into it.
                List<string> images =
                    AppUtility.Deserialize<List<string>>(result.ReturnData.ToString());
                LoadOrderProductImages(images);
            }
            else
            {
                dialogs.Toast("خطا در ارتباط با سرور");
            }
        }

        /// <summary>
        /// Same flow as the camera button, but the photo comes from the gallery.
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
        /// The opened stream goes to the editor, and the upload starts only when the editor raises
        /// EditImageCompleted with the edited stream; if that event is never raised, nothing is
        /// uploaded.
        /// </summary>
        private async Task AddImageToList(FileResult photo)
        {
            if (photo == null) return;
            var stream = await photo.OpenReadAsync();
            var imageFilePage = new ImageEditorPage(stream);
            imageFilePage.EditImageCompleted += (_, editedStream) => { ResizeAndUploadImage(editedStream); };
            await Navigation.PushModalAsync(imageFilePage);
        }

        private async void ResizeAndUploadImage(Stream stream)
        {
            // ResizeImage yields the base64 string, and the upload that follows is async void, so
            // this method does not wait for it.
            var base64Image = await AppUtility.ResizeImage(stream);
            UploadOrderProductImage(base64Image);
        }

        private void LvOrderProductImages_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Each list item is an image URL string, the same values the server returns.
            if (!(e.ItemData is string image)) return;
            // The viewer is pushed without awaiting, so the handler returns at once.
            Navigation.PushModalAsync(new ViewImagePage(image));
        }
    }
}
