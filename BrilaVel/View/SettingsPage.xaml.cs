/*
 * Builds a settings menu from SettingItem rows, adding a red sign-out row only when a user is
 * logged in. Taps are dispatched by the item's Id: sign out, open help or chat in the browser, or
 * place a support call.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BrilaVel.Model;
using BrilaVel.Library;
using System.Collections.Generic;

namespace BrilaVel.View
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SettingsPage : ContentPage
	{
		public SettingsPage()
		{
			InitializeComponent ();

			 LblAppVer.Text = "App Version: " + AppUtility.Tools.GetAppVersion ();


			var source = new List<SettingItem>
			{
				new SettingItem{Id =1,Name= "راهنما",Image ="\uF2FD"},
				new SettingItem{Id =2,Name= "چت با ما",Image ="\uF590"},
				new SettingItem{Id =3,Name= "ارتباط با ما",Image ="\uF879"},
			};
			if (AppUtility.IsUserLogin())
			{
				// Id 99 is the value the tap handler checks to sign the user out.
				source.Add(new SettingItem { Id = 99, Name = "خروج از حساب کاربری", Image = "\uF08B",ImageColor=Color.Red,TextColor=Color.Red });
			}
			listView.ItemsSource= source;
			listView.ItemTapped += ListView_ItemTapped;
		}

		private async void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
		{
			if (e.Item == null)
				return;

			var item = (SettingItem)e.Item;

			if (item.Id == 99)
			{
				// Clears the cached user and seller data, then replaces the app's root with a new
				// navigation page on the login screen, discarding the old stack.
				AppUtility.MyUser = null;
				AppUtility.MySellerSummery = null;
				AppUtility.PopPage(this);
				App.Current.MainPage = new NavigationPage(new LoginPage());
			}

			if (item.Id == 1)
			{
				await AppUtility.Tools.OpenBrowser(new Uri("https://sellers-portal.example/folio/index/helpseller"));
			}

			if (item.Id == 3)
			{
				// Uses a fixed number when the settings summary has not been loaded.
				AppUtility.Tools.PlacePhoneCall(AppUtility.SettingSummery==null? "03100000000" : AppUtility.SettingSummery.SellerSupportTel);
			}

			if (item.Id == 2)
			{
				await AppUtility.Tools.OpenBrowser(new Uri("https://sellers-portal.example/app/chat"));
			}


		}

		private void BtnPageBack_OnClicked(object sender, EventArgs e)
        {
			AppUtility.PopPage(this);
        }
    }
}
