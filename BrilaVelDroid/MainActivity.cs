/*
 * Starts the Android app. After the base OnCreate, Essentials, Forms, the user dialogs and the
 * popups are set up. The factor checker and the image resizer are registered before App is built,
 * so App can already resolve them. Back presses go to the popup library first.
 */
using Acr.UserDialogs;
using Android.App;
using Android.OS;
using BrilaVel.Interface;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace BrilaVel.Droid
{
    [Activity(Label = "BrilaVel", MainLauncher = true)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            Forms.Init(this, savedInstanceState);
            UserDialogs.Init(this);
            Rg.Plugins.Popup.Popup.Init(this);

            DependencyService.Register<ICheckFactorService, CheckFactorService>();
            DependencyService.Register<IResizeImage, ResizeImage>();

            LoadApplication(new App());
        }

        public override void OnBackPressed()
        {
            Rg.Plugins.Popup.Popup.SendBackPressed(base.OnBackPressed);
        }
    }
}
