// Stand-in for Microsoft.AppCenter.Analytics (not served here): an event is only written to the log (standard error).
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            Console.Error.WriteLine("AppCenter event: " + name);
        }
    }
}
