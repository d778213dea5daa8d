using Android.App;
using Android.Content.PM;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Xamarin.Forms.Platform.Android;
using Android.Graphics.Drawables;

using Xamarin.Forms;

namespace ALNEVEX.Droid
{
    /// <summary>
    /// Declaring orientation and screen-size changes keeps the activity from being recreated on
    /// rotation, so OnCreate and LoadApplication run once.
    /// </summary>
    [Activity(
		    Label = "ALNEVEX App",
		    Icon = "@drawable/icon",
		    Theme = "@style/AlnevexTheme",
		    MainLauncher = true,
		    ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation
	    )]
    public class MainActivity : FormsApplicationActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Set icon to transparent
            ActionBar.SetIcon(new ColorDrawable(Xamarin.Forms.Color.Transparent.ToAndroid()));

            // Declare required inherited initiators
            Xamarin.Forms.Forms.Init(this, bundle);
            Xamarin.FormsMaps.Init(this, bundle);

            // Device.Idiom is only meaningful after Forms.Init above, so this check must stay
            // after it. Tablets rotate freely; phones are kept in portrait.
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                RequestedOrientation = ScreenOrientation.Sensor;
            }
            else
            {
                RequestedOrientation = ScreenOrientation.Portrait;
            }

            // Must come last, after Forms and maps are initialised.
            LoadApplication(new App());
        }
    }
}
