// Stand-in for Plugin.FirebasePushNotification (not served here): the settings and start-up call the Android head
// makes, and the event it listens to. There is no Firebase here: no notification is ever received.
using System;
using Android.Content;

namespace Plugin.FirebasePushNotification
{
    public static class FirebasePushNotificationManager
    {
        public static string DefaultNotificationChannelId { get; set; }
        public static string DefaultNotificationChannelName { get; set; }

        public static void Initialize(Context context, bool resetToken, bool createDefaultNotificationChannel = true, bool autoRegistration = true)
        {
        }
    }

    public static class CrossFirebasePushNotification
    {
        public static IFirebasePushNotification Current { get; } = new FirebasePushNotificationImpl();

        private class FirebasePushNotificationImpl : IFirebasePushNotification
        {
            public event FirebasePushNotificationDataEventHandler OnNotificationReceived;
        }
    }

    public interface IFirebasePushNotification
    {
        event FirebasePushNotificationDataEventHandler OnNotificationReceived;
    }

    public delegate void FirebasePushNotificationDataEventHandler(object source, FirebasePushNotificationDataEventArgs e);

    public class FirebasePushNotificationDataEventArgs : EventArgs
    {
    }
}
