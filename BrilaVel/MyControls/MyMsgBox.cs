/*
 * Shows a message box as soon as it is constructed: the constructor configures a Syncfusion popup,
 * gives it a template that builds a MyMsgBoxView from the passed texts, and opens it. Clicks on
 * the view's two buttons are re-raised as ButtonClicked and Button2Clicked from this object.
 * Nothing here closes the popup on a click, so callers call Dismiss and later Dispose.
 */
using System;
using Syncfusion.XForms.PopupLayout;
using Xamarin.Forms;

namespace BrilaVel.MyControls
{
    public class MyMsgBox : ContentView, IDisposable
    {
        public event EventHandler ButtonClicked;
        public event EventHandler Button2Clicked;
        private readonly SfPopupLayout _popupLayout;

        /// <summary>
        /// cancelText and icon may be null; icon is never read here.
        /// </summary>
        public MyMsgBox(string title, string message, string message2, string okText, string cancelText=null, string icon=null)
        {

            _popupLayout = new SfPopupLayout
            {
                PopupView =
                {
                    
                    AnimationMode = AnimationMode.SlideOnTop,
                    AutoSizeMode = AutoSizeMode.Height
                },
                StaysOpen = true
            };
            _popupLayout.PopupView.ShowCloseButton = true;
            _popupLayout.IsOpen = true;
           // The template runs whenever the popup builds its content, so each run makes a new view
           // and subscribes fresh handlers that forward with this as sender and null event args.
           var dataTemplate = new DataTemplate(() =>
           {
               var stackLayout = new StackLayout();
               var MsgBox = new MyMsgBoxView
               {
                   Title = title,
                   Message = message,
                   Message2 = message2,
                   ButtonOkText=okText,
                   ButtonCancelText=cancelText
               };
               MsgBox.ButtonOkClicked += (b, e) =>
               {
                   ButtonClicked?.Invoke(this,null);
               };
               MsgBox.ButtonCancelClicked += (b, e) =>
               {
                   Button2Clicked?.Invoke(this, null);
               };
               stackLayout.Children.Add(MsgBox);
               return stackLayout;
           });
            _popupLayout.PopupView.ShowFooter = false;
            _popupLayout.PopupView.ShowHeader = false;
            // Replaces the SlideOnTop set in the initializer, so the popup fades in.
            _popupLayout.PopupView.AnimationMode = AnimationMode.Fade;
            _popupLayout.PopupView.AutoSizeMode = AutoSizeMode.Height;
            _popupLayout.PopupView.ContentTemplate = dataTemplate;

            _popupLayout.Show(false);
        }

        public void Dispose()
        {
            _popupLayout?.Dispose();
        }

        /// <summary>
        /// Closes the popup but keeps it, unlike Dispose, which releases it.
        /// </summary>
        public void Dismiss()
        {
            _popupLayout?.Dismiss();
        }
    }
}
