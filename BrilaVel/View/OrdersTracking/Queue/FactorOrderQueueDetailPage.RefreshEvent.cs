/*
 * Adds a public id property and an event carrying an integer to a partial Xamarin.Forms content
 * page.
 */
using BrilaVel.Model;
using System;
using System.Collections.ObjectModel;
using Rg.Plugins.Popup.Services;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.OrdersTracking.Queue
{
    public partial class FactorOrderQueueDetailPage : ContentPage
    {
        #region [- Public Props -]
        public long FactorId { get; set; }
        #endregion
        /// <summary>
        /// Handlers receive the sender plus an int value.
        /// </summary>
        public event EventHandler<int> Ev_RefreshList;
    }
}
