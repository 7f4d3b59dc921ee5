// Stand-in for Xamarin.Essentials' device information (the served package throws off a phone): the network state the
// phone stand-in switches (Headless.Online) and the screen of a common 1080 x 2220 phone (its width and density).
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Essentials
{
    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess => Headless.Online ? NetworkAccess.Internet : NetworkAccess.None;
    }

    public enum NetworkAccess
    {
        None,
        Internet
    }

    public static class DeviceDisplay
    {
        public static DisplayInfo MainDisplayInfo => new DisplayInfo(1080, 2.625);
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double density)
        {
            Width = width;
            Density = density;
        }

        /// <summary>In pixels.</summary>
        public double Width { get; }
        public double Density { get; }
    }
}
