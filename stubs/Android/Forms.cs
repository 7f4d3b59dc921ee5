// Stand-in for the Xamarin.Forms Android platform's start-up (Xamarin.Forms.Platform.Android, not served here):
// Forms.Init installs a headless platform: device services on the one UI thread (MainLooper), a phone-sized
// screen, the system styles, the app's isolated store in its data folder, a real Quit, and the page dialogs
// (DisplayAlert / DisplayActionSheet) kept in Headless.Dialogs until the phone stand-in answers them.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        private static object _dialogSubscriber;

        public static void Init(Context activity, Bundle bundle)
        {
            var looper = MainLooper.Current ?? MainLooper.Prepare();
            Device.PlatformServices = new HeadlessPlatformServices(looper);
            Device.Info = new HeadlessDeviceInfo();
            // This stub always sets Phone; Xamarin.Forms on Android picks Phone or Tablet from the
            // screen size.
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, HeadlessSystemResources>();
            SubscribeDialogs();
        }

        private static void SubscribeDialogs()
        {
            if (_dialogSubscriber != null)
            {
                MessagingCenter.Unsubscribe<Page, AlertArguments>(_dialogSubscriber, Page.AlertSignalName);
                MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(_dialogSubscriber, Page.ActionSheetSignalName);
            }
            _dialogSubscriber = new object();

            MessagingCenter.Subscribe<Page, AlertArguments>(_dialogSubscriber, Page.AlertSignalName, (page, args) =>
            {
                var options = args.Accept == null ? new[] { args.Cancel } : new[] { args.Accept, args.Cancel };
                Headless.ShowDialog("alert", args.Title, args.Message, options,
                    (ok, text, index) => args.SetResult(args.Accept != null && (index >= 0 ? index == 0 : ok)));
            });

            MessagingCenter.Subscribe<Page, ActionSheetArguments>(_dialogSubscriber, Page.ActionSheetSignalName, (page, args) =>
            {
                var options = new[] { args.Destruction }.Concat(args.Buttons).Concat(new[] { args.Cancel })
                    .Where(o => o != null).ToList();
                Headless.ShowDialog("actionsheet", args.Title, null, options,
                    (ok, text, index) => args.SetResult(index >= 0 ? options[index] : ok ? text : args.Cancel));
            });
        }
    }

    internal sealed class HeadlessPlatformServices : IPlatformServices
    {
        private static readonly HttpClient _http = new HttpClient();
        private readonly MainLooper _looper;

        public HeadlessPlatformServices(MainLooper looper)
        {
            _looper = looper;
        }

        public bool IsInvokeRequired => SynchronizationContext.Current != _looper;

        /// <summary>
        /// This stub always gives Light; on Android, Xamarin.Forms reads the system's night mode
        /// and can give Dark.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action)
        {
            _looper.Post(_ => action(), null);
        }

        public Ticker CreateTicker()
        {
            return new HeadlessTicker(_looper);
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public string GetHash(string input)
        {
            return GetMD5Hash(input);
        }

        public string GetMD5Hash(string input)
        {
            var bytes = MD5.HashData(Encoding.UTF8.GetBytes(input));
            return string.Concat(bytes.Select(b => b.ToString("x2")));
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro:
                    return 10;
                case NamedSize.Small:
                    return 14;
                case NamedSize.Medium:
                    return 17;
                case NamedSize.Large:
                    return 22;
                case NamedSize.Body:
                    return 16;
                case NamedSize.Caption:
                    return 12;
                case NamedSize.Header:
                    return 96;
                case NamedSize.Title:
                    return 24;
                case NamedSize.Subtitle:
                    return 16;
                default:
                    return 14;
            }
        }

        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            return _http.GetStreamAsync(uri, cancellationToken);
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            return new HeadlessIsolatedStorage(Path.Combine(Headless.DataFolder, "isolated"));
        }

        public void OpenUriAction(Uri uri)
        {
            // This stub only posts a notice; on Android, Xamarin.Forms opens the address in
            // another app through an intent.
            Headless.Notice("browser: " + uri);
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            _looper.StartTimer(interval, callback);
        }

        public void QuitApplication()
        {
            _looper.End();
        }

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            // This stub gives a fixed 100×40 for every view and constraint; on Android, the native
            // control is measured.
            return new SizeRequest(new Size(100, 40));
        }
    }

    /// <summary>A phone of 1080×2220 pixels at 420 dpi, upright.</summary>
    internal sealed class HeadlessDeviceInfo : DeviceInfo
    {
        public HeadlessDeviceInfo()
        {
            // In this stub the orientation never changes; Android's device info follows rotations.
            CurrentOrientation = DeviceOrientation.Portrait;
        }

        public override Size PixelScreenSize => new Size(1080, 2220);

        public override Size ScaledScreenSize => new Size(1080 / ScalingFactor, 2220 / ScalingFactor);

        public override double ScalingFactor => 2.625;
    }

    /// <summary>The styles Device.Styles names.</summary>
    internal sealed class HeadlessSystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary
            {
                [Device.Styles.TitleStyleKey] = LabelStyle(24),
                [Device.Styles.SubtitleStyleKey] = LabelStyle(16),
                [Device.Styles.BodyStyleKey] = LabelStyle(16),
                [Device.Styles.CaptionStyleKey] = LabelStyle(12),
                [Device.Styles.ListItemTextStyleKey] = LabelStyle(16),
                [Device.Styles.ListItemDetailTextStyleKey] = LabelStyle(14)
            };
        }

        private static Style LabelStyle(double fontSize)
        {
            return new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = fontSize } } };
        }
    }

    /// <summary>The app's isolated store: a folder in its data folder.</summary>
    internal sealed class HeadlessIsolatedStorage : IIsolatedStorageFile
    {
        private readonly string _root;

        public HeadlessIsolatedStorage(string root)
        {
            _root = root;
            Directory.CreateDirectory(root);
        }

        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(Full(path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path)
        {
            return Task.FromResult(Directory.Exists(Full(path)));
        }

        public Task<bool> GetFileExistsAsync(string path)
        {
            return Task.FromResult(File.Exists(Full(path)));
        }

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path)
        {
            return Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
        }

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access)
        {
            return Task.FromResult<Stream>(new FileStream(Full(path), mode, access));
        }

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }

        private string Full(string path)
        {
            return Path.Combine(_root, path);
        }
    }

    /// <summary>The animation clock: a tick every 16 ms on the UI thread while an animation runs.</summary>
    internal sealed class HeadlessTicker : Ticker
    {
        private readonly MainLooper _looper;
        private bool _enabled;

        public HeadlessTicker(MainLooper looper)
        {
            _looper = looper;
        }

        protected override void EnableTimer()
        {
            _enabled = true;
            _looper.StartTimer(TimeSpan.FromMilliseconds(16), () =>
            {
                if (_enabled)
                    SendSignals();
                return _enabled;
            });
        }

        protected override void DisableTimer()
        {
            _enabled = false;
        }
    }
}
