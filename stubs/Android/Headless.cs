// Stand-in for the phone's screen services that Android gives an app (dialogs, toasts, the app's data folder,
// the network state, the camera and the apps it opens). There is no phone here: the phone stand-in (stubs/Phone)
// reads and answers what is kept here. The other stand-ins (UserDialogs, Essentials, the Forms platform) post here.
using System;
using System.Collections.Generic;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// A dialog shown on the screen and waiting for the user: an alert, a confirm, a prompt or an action sheet.
    /// </summary>
    public sealed class PendingDialog
    {
        private readonly Action<bool, string, int> _answer;

        public PendingDialog(string kind, string title, string message, IReadOnlyList<string> options, Action<bool, string, int> answer)
        {
            Kind = kind;
            Title = title;
            Message = message;
            Options = options ?? new List<string>();
            _answer = answer;
        }

        /// <summary>"alert", "confirm", "prompt" or "actionsheet".</summary>
        public string Kind { get; }
        public string Title { get; }
        public string Message { get; }
        /// <summary>The buttons of an action sheet.</summary>
        public IReadOnlyList<string> Options { get; }

        public void Ok() => Close(true, null, -1);
        public void Cancel() => Close(false, null, -1);
        public void Answer(string text) => Close(true, text, -1);
        public void Choose(int index) => Close(true, null, index);

        private void Close(bool ok, string text, int index)
        {
            Headless.Remove(this);
            Headless.Post(() => _answer(ok, text, index));
        }
    }

    /// <summary>
    /// What the screen shows besides the pages, and the phone's state that the app reads.
    /// </summary>
    public static class Headless
    {
        private static readonly List<PendingDialog> _dialogs = new List<PendingDialog>();

        /// <summary>The open dialogs, the newest last.</summary>
        public static IReadOnlyList<PendingDialog> Dialogs
        {
            get { lock (_dialogs) return _dialogs.ToArray(); }
        }

        /// <summary>A line for the user that is not a dialog: a toast, an opened address, a dialled number.</summary>
        public static event Action<string> Noticed;

        /// <summary>The app's private data folder (preferences, pictures). The phone sets it.</summary>
        public static string DataFolder { get; set; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "brilavel-phone");

        /// <summary>Whether the phone has internet.</summary>
        public static bool Online { get; set; } = true;

        /// <summary>The picture the next camera or gallery pick returns; null when the user cancels.</summary>
        public static string NextPhoto { get; set; }

        /// <summary>Runs an action on the UI thread (the phone pumps it).</summary>
        public static Action<Action> Post { get; set; } = action => action();

        public static PendingDialog ShowDialog(string kind, string title, string message, IReadOnlyList<string> options, Action<bool, string, int> answer)
        {
            var dialog = new PendingDialog(kind, title, message, options, answer);
            lock (_dialogs) _dialogs.Add(dialog);
            return dialog;
        }

        public static void Notice(string text)
        {
            Noticed?.Invoke(text);
        }

        /// <summary>The phone boots again: no dialog is open, the network is on, no picture waits.</summary>
        internal static void Reset()
        {
            lock (_dialogs) _dialogs.Clear();
            Online = true;
            NextPhoto = null;
        }

        internal static void Remove(PendingDialog dialog)
        {
            lock (_dialogs) _dialogs.Remove(dialog);
        }
    }
}
