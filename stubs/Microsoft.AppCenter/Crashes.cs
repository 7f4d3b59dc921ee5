// Stand-in for Microsoft.AppCenter.Crashes (not served here): an error is only written to the log (standard error).
using System;

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static void TrackError(Exception exception)
        {
            Console.Error.WriteLine("AppCenter error: " + exception);
        }
    }
}
