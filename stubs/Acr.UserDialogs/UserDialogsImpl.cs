// Stand-in for Acr.UserDialogs (not served here): the phone stand-in's dialogs. Alert, Confirm and Prompt return at
// once and leave a PendingDialog in Headless.Dialogs; its answer (posted to the UI thread) calls OnAction.
using System;
using Xamarin.Forms.Platform.Android;

namespace Acr.UserDialogs
{
    internal class UserDialogsImpl : IUserDialogs
    {
        public void Alert(AlertConfig config)
        {
            Headless.ShowDialog("alert", config.Title, config.Message, new[] { config.OkText }, (ok, text, index) => { });
        }

        public void Confirm(ConfirmConfig config)
        {
            Headless.ShowDialog("confirm", config.Title, config.Message, new[] { config.OkText, config.CancelText },
                (ok, text, index) => config.OnAction?.Invoke(ok));
        }

        public void Prompt(PromptConfig config)
        {
            var buttons = config.IsCancellable ? new[] { config.OkText, config.CancelText } : new[] { config.OkText };
            // "ok" without typing keeps the text the box started with, as on the phone.
            Headless.ShowDialog("prompt", null, config.Message, buttons,
                (ok, text, index) => config.OnAction?.Invoke(new PromptResult(ok, text ?? config.Text ?? string.Empty)));
        }

        public void Toast(string title, TimeSpan? dismissTimer = null)
        {
            Headless.Notice("toast: " + title);
        }

        public void Toast(ToastConfig config)
        {
            Toast(config.Message);
        }

        public IProgressDialog Loading(string title = null, Action onCancel = null, string cancelText = null, bool show = true)
        {
            var dialog = new ProgressDialog(title);
            if (show)
            {
                dialog.Show();
            }

            return dialog;
        }

        private class ProgressDialog : IProgressDialog
        {
            private readonly string _title;
            private bool _isShowing;

            public ProgressDialog(string title)
            {
                _title = title;
            }

            public void Show()
            {
                _isShowing = true;
                Headless.Notice("loading: " + _title);
            }

            public void Hide()
            {
                if (!_isShowing) return;
                _isShowing = false;
                Headless.Notice("loading closed: " + _title);
            }

            public void Dispose()
            {
                Hide();
            }
        }
    }
}
