/*
 * Shows a popup form for adding or editing one order product item DTO. The constructor picks Add
 * mode when no DTO is passed, creating a blank one and hiding the delete button, and Edit mode
 * otherwise. The DTO becomes the BindingContext, and each event hands it back to subscribers. Save
 * fills blank numeric entries with "0", raises the add or edit event by mode, then closes; Delete
 * raises the remove event and closes; Cancel only closes.
 */
using System;
using WelbeTra.Dto.Seller;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.MyControls.MyPopup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditOrderProductItemPopup : PopupPage
    {
        /// <summary>
        /// Set once in the constructor; decides which event Save raises.
        /// </summary>
        private readonly PopMode _popMode;

        public EditOrderProductItemPopup(EditOrderProductItemSellerDto editOrderProductItemSeller = null)
        {
            InitializeComponent();
            // The mode is read before the next line replaces a null argument, since after that the
            // DTO is never null.
            _popMode = editOrderProductItemSeller == null ? PopMode.Add : PopMode.Edit;
            editOrderProductItemSeller ??= new EditOrderProductItemSellerDto();
            BindingContext = editOrderProductItemSeller;
            if (_popMode == PopMode.Add)
                BtnDel.IsVisible = false;
        }

        /// <summary>
        /// Each event is raised from a button handler before the popup is popped, so subscribers
        /// run while the page is still open.
        /// </summary>
        public event EventHandler<EditOrderProductItemSellerDto> PopupAddCompleted;
        public event EventHandler<Tuple<EditOrderProductItemSellerDto, EditOrderProductItemSellerDto>> PopupEditCompleted;
        public event EventHandler<EditOrderProductItemSellerDto> PopupRemoveCompleted;

        private void OnPopupAddCompleted()
        {
            var box = (EditOrderProductItemSellerDto)BindingContext;
            PopupAddCompleted?.Invoke(this, box);
        }
        private void OnPopupEditCompleted()
        {
            var box = (EditOrderProductItemSellerDto)BindingContext;
            // A new DTO copying these seven properties from the bound one; the tuple pairs it with
            // the bound instance itself.
            var newBox = new EditOrderProductItemSellerDto
            {
                Id = box.Id,
                Discount = box.Discount,
                MaxOrder = box.MaxOrder,
                MinOrder = box.MinOrder,
                Price = box.Price,
                Sort = box.Sort,
                Title = box.Title
            };
            var tuple = new Tuple<EditOrderProductItemSellerDto, EditOrderProductItemSellerDto>(box, newBox);
            PopupEditCompleted?.Invoke(this, tuple);
        }
        private void OnPopupRemoveCompleted()
        {
            var box = (EditOrderProductItemSellerDto)BindingContext;
            PopupRemoveCompleted?.Invoke(this, box);
        }

        private async void BtnSave_OnClicked(object sender, EventArgs e)
        {
            foreach (var view in SklPopup.Children)
            {
                // Blank entries among SklPopup's direct children become "0", except the title
                // entry, so an empty title stays empty.
                if (view is Entry entry && string.IsNullOrEmpty(entry.Text) && entry.Id != TxtTitle.Id)
                    entry.Text = "0";
            }
            // These three entries are filled by name as well, whether or not the loop above
            // reached them.
            if (string.IsNullOrEmpty(TxtMinOrder.Text))
                TxtMinOrder.Text = "0";
            if (string.IsNullOrEmpty(TxtMaxOrder.Text))
                TxtMaxOrder.Text = "0";
            if (string.IsNullOrEmpty(TxtSort.Text))
                TxtSort.Text = "0";
            switch (_popMode)
            {
                case PopMode.Add:
                    OnPopupAddCompleted();
                    break;
                case PopMode.Edit:
                    OnPopupEditCompleted();
                    break;
            }
            await Navigation.PopPopupAsync();
        }
        private async void BtnCancel_OnClicked(object sender, EventArgs e)
        {
            await Navigation.PopPopupAsync();
        }
        private async void BtnDel_OnClicked(object sender, EventArgs e)
        {
            OnPopupRemoveCompleted();
            await Navigation.PopPopupAsync();
        }

        /// <summary>
        /// Delete is not a mode; its button is shown only in Edit.
        /// </summary>
        private enum PopMode
        {
            Add,
            Edit
        }
    }
}
