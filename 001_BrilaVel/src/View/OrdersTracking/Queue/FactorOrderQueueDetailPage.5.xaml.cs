using BrilaVel.Model;
using BrilaVel.Services;
using Plugin.FirebasePushNotification;
using Rg.Plugins.Popup.Services;
using System.Collections.Generic;
using TheEvlenoTeam.Model.Order;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.OrdersTracking.Queue
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FactorOrderQueueDetailPage : ContentPage
    {
        private FactorOrderQueue factor;
        public FactorOrderQueueDetailPage(FactorOrderQueue _factor)
        {
            InitializeComponent();

            factor = _factor;

            // Each seller subscribes to a topic built from the app topic name and their own user
            // id, so pushes sent to that topic reach only this seller.
            FirebasePushNotificationManager.SubscribeTopic($"{AppConstants.TOPICNAME}_{Settings.UserId}");

            // Only the "dalvenor" company divides prices by 10; every other company uses 1.
            div = (Settings.Company == "dalvenor") ? 10 : 1;

            Items = new List<FactorOrderQueueDetail>();
            IsEdited = false;


        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // With no order passed in, nothing is loaded and the busy indicator stays off.
            if (factor != null)
            {
                BusyIndicator.IsRunning = true;
                DoWork();
            }

        }
    }
}
