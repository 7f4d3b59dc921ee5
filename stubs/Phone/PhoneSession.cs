// Stand-in for the phone: it starts the Android head as Android would (MainApplication, then MainActivity on the
// one UI thread), then is the screen and the finger: it runs one command at a time, lets the UI work the command
// started settle, and tells what changed. The app gets its own data folder (preferences, isolated store, pictures:
// Environment.SpecialFolder.MyPictures is pointed into it through XDG_PICTURES_DIR), never the real home folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Android.Runtime;
using BrilaVel.Droid;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ZXing.Net.Mobile.Forms;
using ListView = Xamarin.Forms.ListView;

namespace BrilaVel.Phone
{
    public sealed class PhoneSession : IDisposable
    {
        /// <summary>The UI thread is settled when nothing was queued for this long and no HTTP request is open.</summary>
        private static readonly TimeSpan Quiet = TimeSpan.FromMilliseconds(300);
        private static readonly TimeSpan MaxSettle = TimeSpan.FromSeconds(30);

        private readonly MainLooper _looper;
        private readonly List<string> _notices = new List<string>();
        private readonly HashSet<PendingDialog> _shownDialogs = new HashSet<PendingDialog>();
        private MainActivity _activity;
        private PhoneScreen _screen;
        private string _shownScreen;
        private bool _quit;
        private readonly string _pictures;

        /// <summary>Boots the phone with the app's data in <paramref name="dataFolder"/> and starts the app against the service at <paramref name="serviceUrl"/>.</summary>
        public PhoneSession(string dataFolder, string serviceUrl)
        {
            dataFolder = Path.GetFullPath(dataFolder);
            _pictures = Path.Combine(dataFolder, "Pictures");
            Directory.CreateDirectory(_pictures);
            Environment.SetEnvironmentVariable("XDG_PICTURES_DIR", _pictures);

            _looper = MainLooper.Prepare();
            Headless.DataFolder = dataFolder;
            Headless.Noticed += OnNoticed;
            App.ServiceUrl = serviceUrl;

            _looper.Post(_ =>
            {
                new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer).OnCreate();
                _activity = new MainActivity();
                _activity.PerformCreate(null);
            }, null);
            Settle();
        }

        /// <summary>Whether the app has ended (it quit, back left its first page, or the phone was told to quit).</summary>
        public bool Ended => _quit || _looper.Ended;

        /// <summary>The screen as it is now, every element numbered.</summary>
        public string Screen()
        {
            _screen = ReadScreen();
            return _screen.Text;
        }

        /// <summary>
        /// Runs one command (show, tap N, type N text, toggle N, pick N index, tab N index, more N, back, scan text,
        /// photo path, offline, online, ok, cancel, answer text, choose N, quit), lets the UI settle and returns
        /// what the phone prints for it: the screen when it changed, then notices (lines "* …") and newly opened
        /// dialogs (lines "! …"), "? …" for a command that could not be done.
        /// </summary>
        public string Run(string command)
        {
            command = command?.Trim() ?? string.Empty;
            if (command.Length == 0)
                return string.Empty;
            var space = command.IndexOf(' ');
            var verb = space < 0 ? command : command.Substring(0, space);
            var rest = space < 0 ? string.Empty : command.Substring(space + 1).Trim();

            if (verb == "quit")
            {
                _quit = true;
                return string.Empty;
            }
            if (Ended)
                return "? the app has ended" + Environment.NewLine;
            if (verb == "show")
            {
                _shownScreen = null;
                _shownDialogs.Clear();
                return Report();
            }

            // Android's pictures folder always exists; .NET names MyPictures only while the folder is there, and the
            // app deletes it when a product page opens.
            Directory.CreateDirectory(_pictures);
            string error;
            try
            {
                error = Act(verb, rest);
            }
            catch (FormatException)
            {
                error = "bad command: " + command;
            }
            if (error != null)
                return "? " + error + Environment.NewLine;
            Settle();
            return Report();
        }

        public void Dispose()
        {
            Headless.Noticed -= OnNoticed;
            _looper.End();
        }

        /// <summary>Finds what the command acts on and queues the finger's action on the UI thread; an error text when it cannot.</summary>
        private string Act(string verb, string rest)
        {
            switch (verb)
            {
                case "back":
                    return Post(() => _activity.OnBackPressed());
                case "offline":
                case "online":
                    Headless.Online = verb == "online";
                    return null;
                case "photo":
                    Headless.NextPhoto = rest.Length == 0 ? null : Path.GetFullPath(rest);
                    return null;
                case "scan":
                    var scanner = CurrentScreen().Elements.Select(e => e.Target).OfType<ZXingScannerView>().FirstOrDefault();
                    if (scanner == null)
                        return "no scanner on the screen";
                    return Post(() => scanner.RaiseScanResult(rest));
                case "ok":
                case "cancel":
                case "answer":
                case "choose":
                    var dialog = Headless.Dialogs.LastOrDefault();
                    if (dialog == null)
                        return "no dialog is open";
                    if (verb == "ok")
                        dialog.Ok();
                    else if (verb == "cancel")
                        dialog.Cancel();
                    else if (verb == "answer")
                        dialog.Answer(rest);
                    else
                    {
                        var option = int.Parse(rest);
                        if (option < 0 || option >= dialog.Options.Count)
                            return "no option " + option;
                        dialog.Choose(option);
                    }
                    return null;
            }

            var words = rest.Split(' ', 2);
            var number = int.Parse(words[0]);
            var element = CurrentScreen().Elements.FirstOrDefault(e => e.Number == number);
            if (element == null)
                return "no element " + number;
            var argument = words.Length > 1 ? words[1] : string.Empty;
            var target = element.Target;
            switch (verb)
            {
                case "tap":
                    if (target is VisualElement visual && !visual.IsEnabled)
                        return "element " + number + " is disabled";
                    if (element.Tap == null)
                        return "nothing happens on a tap of element " + number;
                    return Post(element.Tap);
                case "type":
                    if (!(target is InputView input) || !(input is Entry || input is Editor))
                        return "element " + number + " takes no text";
                    return Post(() =>
                    {
                        input.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
                        input.Text = argument;
                        (input as Entry)?.SendCompleted();
                        input.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
                    });
                case "toggle":
                    if (!(target is Switch || target is CheckBox || target is Syncfusion.XForms.Buttons.SfCheckBox))
                        return "element " + number + " is no switch or check box";
                    if (!((VisualElement)target).IsEnabled)
                        return "element " + number + " is disabled";
                    return Post(element.Tap);
                case "pick":
                    if (!(target is Picker picker))
                        return "element " + number + " is no picker";
                    var pick = int.Parse(argument);
                    return Post(() => picker.SelectedIndex = pick);
                case "tab":
                    if (!(target is SfTabView tabView))
                        return "element " + number + " is no tab view";
                    var tab = int.Parse(argument);
                    if (tab < 0 || tab >= tabView.Items.Count)
                        return "no tab " + tab;
                    return Post(() => tabView.SelectedIndex = tab);
                case "more":
                    if (target is SfListView sfListView)
                        return Post(sfListView.LoadMore);
                    if (target is ListView listView)
                    {
                        var last = ((ITemplatedItemsView<Cell>)listView).TemplatedItems.Cast<Cell>().LastOrDefault();
                        return last == null ? null : Post(() => listView.SendCellAppearing(last));
                    }
                    return "element " + number + " is no list";
                default:
                    return "unknown command: " + verb;
            }
        }

        private string Post(Action action)
        {
            _looper.Post(_ => action(), null);
            return null;
        }

        private void Settle()
        {
            _looper.RunUntilIdle(Quiet, MaxSettle);
        }

        /// <summary>The screen the numbers of the next command refer to: the one read after the last command.</summary>
        private PhoneScreen CurrentScreen()
        {
            return _screen ??= ReadScreen();
        }

        private PhoneScreen ReadScreen()
        {
            // The screen is read on the UI thread, as a renderer would: views made for list items bind there.
            var previous = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(_looper);
            try
            {
                return PhoneScreen.Read(_activity?.Application);
            }
            finally
            {
                System.Threading.SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        /// <summary>What changed since the last report: the screen, the notices, the dialogs that opened.</summary>
        private string Report()
        {
            var report = new StringBuilder();
            _screen = ReadScreen();
            if (_screen.Text != _shownScreen)
            {
                _shownScreen = _screen.Text;
                report.Append(_screen.Text);
            }
            lock (_notices)
            {
                foreach (var notice in _notices)
                    report.Append("* ").AppendLine(notice);
                _notices.Clear();
            }
            var dialogs = Headless.Dialogs;
            _shownDialogs.IntersectWith(dialogs);
            foreach (var dialog in dialogs.Where(d => !_shownDialogs.Contains(d)))
            {
                _shownDialogs.Add(dialog);
                report.Append("! ").Append(dialog.Kind);
                if (!string.IsNullOrEmpty(dialog.Title))
                    report.Append(" \"").Append(dialog.Title).Append('"');
                if (!string.IsNullOrEmpty(dialog.Message))
                    report.Append(": ").Append(dialog.Message.Replace("\n", " / "));
                report.Append("  ").AppendLine(string.Join("  ", dialog.Options.Select((o, i) => "[" + i + "] " + o)));
            }
            if (Ended)
                report.AppendLine("(the app has ended)");
            return report.ToString();
        }

        private void OnNoticed(string notice)
        {
            lock (_notices)
                _notices.Add(notice);
        }
    }
}
