// Stand-in for Syncfusion SfPopupLayout (Syncfusion.SfPopupLayout.XForms, not served here). Its only users
// (MyMsgBox, MySearchBox) are never shown, so it keeps what it is told: Show and Dismiss only set IsOpen.
using System;
using Xamarin.Forms;

namespace Syncfusion.XForms.PopupLayout
{
    public class SfPopupLayout : IDisposable
    {
        public PopupView PopupView { get; } = new PopupView();
        public bool StaysOpen { get; set; }
        public bool IsOpen { get; set; }

        public void Show(bool atTouchPoint = false)
        {
            IsOpen = true;
        }

        public void Dismiss()
        {
            IsOpen = false;
        }

        public void Dispose()
        {
            IsOpen = false;
        }
    }

    public class PopupView
    {
        public AnimationMode AnimationMode { get; set; }
        public AutoSizeMode AutoSizeMode { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowHeader { get; set; }
        public DataTemplate ContentTemplate { get; set; }
    }

    public enum AnimationMode
    {
        SlideOnTop,
        Fade
    }

    public enum AutoSizeMode
    {
        Height
    }
}
