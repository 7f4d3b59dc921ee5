// Stand-in for Xamarin.Essentials' Platform.Init and VersionTracking (the served package throws off a phone): the app's
// version name and build number are the Android head's own, read from the activity's assembly, as Android reads them
// from the package: the informational version (without "+commit") and the major part of the file version.
using System.Reflection;
using Android.App;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void Init(Activity activity, Bundle bundle)
        {
            var assembly = activity.GetType().Assembly;
            VersionTracking.CurrentVersion = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion.Split('+')[0];
            VersionTracking.CurrentBuild = assembly.GetCustomAttribute<AssemblyFileVersionAttribute>()?.Version.Split('.')[0];
        }
    }

    public static class VersionTracking
    {
        /// <summary>The version name, e.g. "1.4.2"; null before Platform.Init.</summary>
        public static string CurrentVersion { get; internal set; }

        /// <summary>The build number, e.g. "27"; null before Platform.Init.</summary>
        public static string CurrentBuild { get; internal set; }
    }
}
