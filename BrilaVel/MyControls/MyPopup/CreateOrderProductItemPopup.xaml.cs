/*
 * Shows a popup for entering or changing one seller order product item, bound to a
 * CreateOrderProductItemSellerDto. The constructor picks the mode from whether a dto was passed,
 * and hides the delete button when none was. Save fills blank numeric entries with "0", raises the
 * add or edit event with the bound dto, then closes the popup. Delete raises the remove event and
 * closes; cancel only closes. Callers subscribe to the events to receive the results.
 */
using System;
using WelbeTra.Dto.Seller;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;

namespace BrilaVel.MyControls.MyPopup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateOrderProductItemPopup : PopupPage
    {
        private enum PopMode
        {
            Add,
            Create
        }

        public event EventHandler<CreateOrderProductItemSellerDto> PopupAddCompleted;
        public event EventHandler<Tuple<CreateOrderProductItemSellerDto, CreateOrderProductItemSellerDto>> PopupEditCompleted;
        public event EventHandler<CreateOrderProductItemSellerDto> PopupRemoveCompleted;

        private readonly PopMode _popMode;
        public CreateOrderProductItemPopup(CreateOrderProductItemSellerDto createOrderProductItemSeller = null)
        {
            InitializeComponent();

            // A null argument gives Add with a fresh empty dto; any passed dto gives Create, which
            // the save handler treats as an edit.
            _popMode = createOrderProductItemSeller == null
                ? PopMode.Add
                : PopMode.Create;

            if (createOrderProductItemSeller == null)
                createOrderProductItemSeller=new CreateOrderProductItemSellerDto();

            BindingContext = createOrderProductItemSeller;

            // With no passed item there is nothing to remove, so delete is hidden.
            if (_popMode == PopMode.Add)
                BtnDel.IsVisible = false;

        }

        private void OnPopupAddCompleted()
        {
            var dto = (CreateOrderProductItemSellerDto) BindingContext;
            PopupAddCompleted?.Invoke(this, dto);
        }
        private void OnPopupEditCompleted()
        {
            var old_Dto = (CreateOrderProductItemSellerDto) BindingContext;
            // Copies each field of the bound object. The tuple carries the bound instance first
            // and this separate copy second.
            var new_Dto = new CreateOrderProductItemSellerDto
            {
                Id = old_Dto.Id,
                Discount = old_Dto.Discount,
                MaxOrder = old_Dto.MaxOrder,
                MinOrder = old_Dto.MinOrder,
                Price = old_Dto.Price,
                Sort = old_Dto.Sort,
                Title = old_Dto.Title
            };
            Tuple<CreateOrderProductItemSellerDto, CreateOrderProductItemSellerDto> tuple = new Tuple<CreateOrderProductItemSellerDto, CreateOrderProductItemSellerDto>(old_Dto, new_Dto);
            PopupEditCompleted?.Invoke(this, tuple);
        }
        private void OnPopupRemoveCompleted()
        {
            var dto = (CreateOrderProductItemSellerDto)BindingContext;
            PopupRemoveCompleted?.Invoke(this, dto);
        }

        private async void BtnSave_OnClicked(object sender, EventArgs e)
        {
            foreach (var item in SklPopup.Children)
            {
                // Blank entries other than the title become "0", so numeric fields never stay
                // empty; the title may remain blank.
                if (item is Entry txt && string.IsNullOrEmpty(txt.Text)  && txt.Id != TxtTitle.Id )
                    txt.Text = "0";
            }

            // The loop above only visits direct children of SklPopup, so these three entries are
            // also filled by name.
            if (string.IsNullOrEmpty(TxtMinOrder.Text))
                TxtMinOrder.Text = "0";

            if (string.IsNullOrEmpty(TxtMaxOrder.Text))
                TxtMaxOrder.Text = "0";

            if (string.IsNullOrEmpty(TxtSort.Text))
                TxtSort.Text = "0";

            {
                if (_popMode == PopMode.Add)
                    OnPopupAddCompleted();
                else
                    OnPopupEditCompleted();
            }

            // The events are raised synchronously before this call, so handlers run while the
            // popup is still on the navigation stack.
            await Navigation.PopPopupAsync(true);
        }
        private async void BtnCancel_OnClicked(object sender, EventArgs e)
        {
            await Navigation.PopPopupAsync(true);
        }

        private async void BtnDel_OnClicked(object sender, EventArgs e)
        {
            OnPopupRemoveCompleted();
            await Navigation.PopPopupAsync(true);
        }
    }
}
