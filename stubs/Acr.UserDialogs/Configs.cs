// Stand-in for Acr.UserDialogs (not served here): the config and result types the app fills in and reads.
using System;

namespace Acr.UserDialogs
{
    public class AlertConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; }
    }

    public class ConfirmConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; }
        public string CancelText { get; set; }
        public Action<bool> OnAction { get; set; }
    }

    public class PromptConfig
    {
        public string Message { get; set; }
        public string OkText { get; set; }
        public string CancelText { get; set; }
        public string Placeholder { get; set; }
        /// <summary>The text the box starts with.</summary>
        public string Text { get; set; }
        public InputType InputType { get; set; }
        public bool IsCancellable { get; set; } = true;
        public Action<PromptResult> OnAction { get; set; }
    }

    public class PromptResult
    {
        public PromptResult(bool ok, string text)
        {
            Ok = ok;
            Text = text;
        }

        public bool Ok { get; }
        public string Text { get; }
        public string Value => Text;
    }

    public class ToastConfig
    {
        public ToastConfig(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }

    /// <summary>
    /// This stub has only Default and Number; the library's InputType also has kinds such as Email,
    /// Password and Phone.
    /// </summary>
    public enum InputType
    {
        Default,
        Number
    }
}
