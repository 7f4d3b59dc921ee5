/*
 * A message box view whose icon, title, two messages, cancel button and search entry start hidden
 * and appear only when their properties are set. OK and Cancel button clicks are passed on as the
 * view's own events. Each visibility change is one-way: later assignments never hide a part again.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.MyControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyMsgBoxView
    {
        public MyMsgBoxView()
        {
            // The hiding below must follow InitializeComponent, because the named controls are
            // created there.
            InitializeComponent();
            LblIcon.IsVisible = false;
            LblTitle.IsVisible = false;
            LblMessage.IsVisible = false;
            LblMessage2.IsVisible = false;
            BtnCancel.IsVisible = false;
            TxtSearch.IsVisible = false;
        }
        public string ButtonOkText
        {
            get => BtnOk.Text;
            set => BtnOk.Text = value;
        }
        public string ButtonCancelText
        {
            get => BtnCancel.Text;
            set
            {
                // A null value leaves the Cancel button hidden and its text unchanged.
                if (value == null) return;
                BtnCancel.IsVisible = true;
                BtnCancel.Text = value;
            }
        }

        public Keyboard Keyboard
        {
            get => TxtSearch.Keyboard;
            set
            {
                // A null keyboard is ignored and the current one is kept. Setting a keyboard does
                // not make the entry visible.
                if(value != null)
                    TxtSearch.Keyboard = value;
            }
        }
        public string Icon
        {
            get => LblIcon.Text;
            set
            {
                if (value == null) return;
                LblIcon.IsVisible = true;
                LblIcon.Text = value;
            }
        }
        public string Title
        {
            get => LblTitle.Text;
            set
            {
                // Unlike Icon, there is no null check, so assigning null still shows the label.
                LblTitle.IsVisible = true;
                LblTitle.Text = value;
            }
        }
        public string Message { get => LblMessage.Text;
            set
            {
                LblMessage.IsVisible = true;
                LblMessage.Text = value;
            }
        }
        public string Message2 { get => LblMessage2.Text;
            set
            {
                if (value == null) return;
                LblMessage2.IsVisible = true;
                LblMessage2.Text = value;
            }
        }
        public string PlaceHolder { get => TxtSearch.Placeholder;
            // A placeholder alone keeps the entry hidden; SearchBox must also be set, for example
            // to "" to show an empty box with this placeholder.
            set => TxtSearch.Placeholder = value;
        }
        public string SearchBox { get => TxtSearch.Text;
            set
            {
                if (value == null) return;
                TxtSearch.IsVisible = true;
                TxtSearch.Text = value;
            }
        }

        public event EventHandler ButtonOkClicked;
        private void BtnOk_OnClicked(object sender, EventArgs e)
        {
            // The event is raised with this view as the sender, not the button.
            ButtonOkClicked?.Invoke(this, e);
        }

        public event EventHandler ButtonCancelClicked;
        private void BtnCancel_OnClicked(object sender, EventArgs e)
        {
            ButtonCancelClicked?.Invoke(this, e);
        }
    }
}
