/*
 * Configures Firebase push notifications once, when the Android process starts. On Android 8.0 and
 * later it first sets the default notification channel, then initializes the plugin and subscribes
 * a handler for received notifications.
 */
using Android.App;
using Android.Runtime;
using System;

namespace BrilaVel.Droid
{
    [Application]
    public class MainApplication : Application
    {
        /// <summary>
        /// Xamarin needs this constructor to wrap the existing Java application object.
        /// </summary>
        public MainApplication(IntPtr handle, JniHandleOwnership transer) : base(handle, transer)
        {

        }
        public override void OnCreate()
        {
            base.OnCreate();
            // Notification channels exist only from API level 26 (O), so the channel defaults are
            // set only there.
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.O)
            {
                Plugin.FirebasePushNotification.FirebasePushNotificationManager.DefaultNotificationChannelId = "FirebasePushNotificationChannel";
                Plugin.FirebasePushNotification.FirebasePushNotificationManager.DefaultNotificationChannelName = "General";
            }

            Plugin.FirebasePushNotification.FirebasePushNotificationManager.Initialize(this, false, true, true);

            Plugin.FirebasePushNotification.CrossFirebasePushNotification.Current.OnNotificationReceived += Current_OnNotificationReceived;
        }

        private void Current_OnNotificationReceived(object source, Plugin.FirebasePushNotification.FirebasePushNotificationDataEventArgs e)
        {
        }
    }
}
