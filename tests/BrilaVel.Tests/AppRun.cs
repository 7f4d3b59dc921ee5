using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BrilaVel.Phone;
using Microsoft.AspNetCore.Builder;
using SellerServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrilaVel.Tests
{
    /// <summary>
    /// The program as the phone starts it, against a seller server of its own on a free loopback port.
    /// </summary>
    public sealed class AppRun : IDisposable
    {
        public const string User = "09120000000";
        public const string Pass = "123456";

        private readonly WebApplication _server;
        private readonly PhoneSession _phone;

        private AppRun(Func<string, string> editData)
        {
            DataFolder = Path.Combine(Path.GetTempPath(), "brilavel-tests", Guid.NewGuid().ToString("N"));
            _server = SellerServerHost.Start("http://127.0.0.1:0", editData == null ? null : ServerData(editData));
            ServiceUrl = _server.Urls.First() + "/";
            _phone = new PhoneSession(DataFolder, ServiceUrl);
        }

        private AppRun(AppRun earlier)
        {
            DataFolder = earlier.DataFolder;
            _server = earlier._server;
            ServiceUrl = earlier.ServiceUrl;
            _phone = new PhoneSession(DataFolder, ServiceUrl);
        }

        public string DataFolder { get; }
        public string ServiceUrl { get; }

        public string Screen => _phone.Screen();

        public bool Ended => _phone.Ended;

        /// <summary>The app at its login page; the text of each of the server's data files may be edited first.</summary>
        public static AppRun Start(Func<string, string> editData = null) => new AppRun(editData);

        /// <summary>The app signed in with the server's seller, at the dashboard.</summary>
        public static AppRun SignIn(Func<string, string> editData = null)
        {
            var app = Start(editData);
            app.SignInAs(User, Pass);
            return app;
        }

        /// <summary>The phone started again on the same data folder and server, as after closing the app.</summary>
        public AppRun Restart()
        {
            _phone.Dispose();
            return new AppRun(this);
        }

        public string SignInAs(string user, string pass)
        {
            Do($"type {Find("نام کاربری")} {user}");
            Do($"type {Find("رمز عبور")} {pass}");
            return Do($"tap {Find("ورود")}");
        }

        public string Do(string command)
        {
            var output = _phone.Run(command);
            Assert.DoesNotContain("? ", output.Split('\n').Select(l => l.Length >= 2 ? l.Substring(0, 2) : l));
            return output;
        }

        /// <summary>The number of the first element on the screen whose line holds the text.</summary>
        public int Find(string text)
        {
            var line = Screen.Split('\n').FirstOrDefault(l => l.Contains(text) && Regex.IsMatch(l, @"^\s*\[\d+\]"));
            Assert.True(line != null, $"\"{text}\" is not on the screen:\n{Screen}");
            return int.Parse(Regex.Match(line, @"\[(\d+)\]").Groups[1].Value);
        }

        /// <summary>The number of the first element holding text after the line holding anchor.</summary>
        public int After(string anchor, string text)
        {
            var lines = Screen.Split('\n');
            var line = lines.Skip(Array.FindIndex(lines, l => l.Contains(anchor)))
                .First(l => l.Contains(text) && Regex.IsMatch(l, @"^\s*\[\d+\]"));
            return int.Parse(Regex.Match(line, @"\[(\d+)\]").Groups[1].Value);
        }

        /// <summary>Taps the "جزئیات" button of the card of this factor on a tracking page; the header shows the factor.</summary>
        public string OpenFactorDetail(int factorId)
        {
            var detail = Do($"tap {After($"فاکتور : {factorId}", "Button: جزئیات")}");
            Assert.Contains($"Label: مرسوله  {factorId}", detail);
            return detail;
        }

        /// <summary>The seller server stops, as when the network is lost: the app's later calls get no answer.</summary>
        public void StopServer() => _server.StopAsync().Wait();

        private static string ServerData(Func<string, string> editData)
        {
            var folder = Path.Combine(Path.GetTempPath(), "brilavel-tests", "server-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (var file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "data"), "*.json"))
                File.WriteAllText(Path.Combine(folder, Path.GetFileName(file)), editData(File.ReadAllText(file)));
            return folder;
        }

        public void Dispose()
        {
            _phone.Dispose();
            _server.StopAsync().Wait();
            _server.DisposeAsync().AsTask().Wait();
        }
    }
}
