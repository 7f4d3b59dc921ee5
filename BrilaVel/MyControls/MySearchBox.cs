/*
 * Shows a popup message box with a text field, built on a Syncfusion popup layout. The constructor
 * configures the popup and a content template that creates a MyMsgBoxView. The box's OK and cancel
 * buttons raise ButtonClicked and Button2Clicked, each carrying the field's current text. Show,
 * Dismiss and Dispose forward to the popup.
 */
using System;
using Syncfusion.XForms.PopupLayout;
using Xamarin.Forms;

namespace BrilaVel.MyControls;

public class MySearchBox : ContentView, IDisposable
{
    private readonly SfPopupLayout _popupLayout;

    public event EventHandler<string> ButtonClicked;
    public event EventHandler<string> Button2Clicked;

    public MySearchBox(string title, string message, string okText, string searchText, string placeHolder = null,
        Keyboard keyboard = null, string cancelText = null, string icon = null)
    {
        _popupLayout = new SfPopupLayout
        {
            PopupView = { AnimationMode = AnimationMode.SlideOnTop, AutoSizeMode = AutoSizeMode.Height },
            StaysOpen = true
        };
        _popupLayout.PopupView.ShowCloseButton = true;
        _popupLayout.IsOpen = true;
        var contentTemplate = new DataTemplate(() =>
        {
            var root = new StackLayout();

            // The keyboard falls back to numeric when the caller passes none.
            var msgBox = new MyMsgBoxView
            {
                Title = title, Message = message, SearchBox = searchText, PlaceHolder = placeHolder, ButtonOkText = okText,
                ButtonCancelText = cancelText, Icon = icon, Keyboard = keyboard ?? Keyboard.Numeric
            };
            // Each handler reads the text of the box instance this template call created, at the
            // time its button is pressed.
            msgBox.ButtonOkClicked += (b, e) => ButtonClicked?.Invoke(this, msgBox.SearchBox);
            msgBox.ButtonCancelClicked += (b, e) => Button2Clicked?.Invoke(this, msgBox.SearchBox);

            root.Children.Add(msgBox);
            return root;
        });

        _popupLayout.PopupView.ShowFooter = false;
        _popupLayout.PopupView.ShowHeader = false;
        // This assignment replaces the slide animation set in the initializer, so the popup fades
        // in.
        _popupLayout.PopupView.AnimationMode = AnimationMode.Fade;
        _popupLayout.PopupView.AutoSizeMode = AutoSizeMode.Height;
        _popupLayout.PopupView.ContentTemplate = contentTemplate;
    }

    public void Dispose()
    {
        _popupLayout?.Dispose();
    }

    public void Show()
    {
        _popupLayout?.Show(false);
    }

    public void Dismiss()
    {
        _popupLayout?.Dismiss();
    }
}
