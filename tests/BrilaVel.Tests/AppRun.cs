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

        private AppRun(string dataFolder = null, Func<string, string> editCoreData = null)
        {
            DataFolder = dataFolder ?? Path.Combine(Path.GetTempPath(), "brilavel-tests", Guid.NewGuid().ToString("N"));
            _server = SellerServerHost.Start("http://127.0.0.1:0", editCoreData == null ? null : ServerData(editCoreData));
            ServiceUrl = _server.Urls.First() + "/";
            _phone = new PhoneSession(DataFolder, ServiceUrl);
        }

        private AppRun(AppRun earlier) : this(earlier.DataFolder)
        {
        }

        public string DataFolder { get; }
        public string ServiceUrl { get; }

        public string Screen => _phone.Screen();

        public bool Ended => _phone.Ended;

        /// <summary>The app at its login page; the server's core data may be edited first.</summary>
        public static AppRun Start(Func<string, string> editCoreData = null) => new AppRun(null, editCoreData);

        /// <summary>The app signed in with the server's seller, at the dashboard.</summary>
        public static AppRun SignIn(Func<string, string> editCoreData = null)
        {
            var app = Start(editCoreData);
            app.SignInAs(User, Pass);
            return app;
        }

        /// <summary>The phone started again on the same data folder, as after closing the app.</summary>
        public AppRun Restart()
        {
            Dispose();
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

        private static string ServerData(Func<string, string> editCoreData)
        {
            var folder = Path.Combine(Path.GetTempPath(), "brilavel-tests", "server-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (var file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "data"), "*.json"))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            var core = Path.Combine(folder, "core.json");
            File.WriteAllText(core, editCoreData(File.ReadAllText(core)));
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
