// Stand-in for Acr.UserDialogs (not served here): the members of IUserDialogs that the app calls.
using System;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        void Alert(AlertConfig config);
        void Confirm(ConfirmConfig config);
        void Prompt(PromptConfig config);
        void Toast(string title, TimeSpan? dismissTimer = null);
        void Toast(ToastConfig config);
        IProgressDialog Loading(string title = null, Action onCancel = null, string cancelText = null, bool show = true);
    }

    public interface IProgressDialog : IDisposable
    {
        void Hide();
    }
}
