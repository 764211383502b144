using Android.App;
using Android.Content;
using Android.OS;
using jalvera.droidapp.local;

namespace jalvera.droidapp.common.activities
{
	// Passes the patient details on with the edition's title, data location and app id to the first screen.
	[Activity (Label = Constants.Application.Name, MainLauncher = true)]
	public class MainScreen : Activity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			Intent intent = new Intent (this, Constants.Application.UseClassHeaders ? typeof(ClassHeaderScreen) : typeof(PinnedClassScreen));
			intent.PutExtras (Intent);
			intent.PutExtra ("Title", Constants.Application.Name);
			intent.PutExtra ("DataLocation", Constants.DataLocation.XML);
			intent.PutExtra ("AppId", Constants.Application.AppID);
			intent.PutExtra ("ClassHeaderName", string.Empty);
			StartActivity (intent);
			Finish ();
		}
	}
}
