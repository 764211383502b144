/*
 * Shows a list of class headers and opens the chosen one in PinnedClassScreen. OnCreate reads six
 * string extras from the launching intent, builds a custom action bar title sized for tablet or
 * phone, loads classheaders.xml from the assets under the DataLocation extra and binds the parsed
 * headers to the list. A tap on a named header marked "Y" starts PinnedClassScreen with all six
 * extras forwarded plus the header name, while a header marked "N" shows an alert instead. Back
 * and the action bar Up button both just finish the activity.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using jalvera.droidapp.common.adapters;
using JALVERA.Common.BL;
using JALVERA.Common.BL.Managers;
using JALVERA.Common.DAL;
using JALVERA.Droid.Helpers;
using JALVERA.Droid;

namespace jalvera.droidapp.common.activities
{
	/// <summary>
	/// The label is empty because the visible title is the custom action bar view, which is filled
	/// from the Title extra.
	/// </summary>
	[Activity (Label = "", Theme ="@style/Theme.ActionBarHome")]			
	public class ClassHeaderScreen : Activity
	{
		ActionBar actionBar=null;
		/// <summary>
		/// These defaults are replaced in OnCreate; GetStringExtra returns null for a missing
		/// extra, so any of these may end up null rather than empty.
		/// </summary>
		String msTitle = string.Empty;
		String msSubTitle = string.Empty;
		String msDataLocation = string.Empty;
		String msWeightInKgs = string.Empty;
		String msAgeinDay = string.Empty;
		String msGender = string.Empty;
		String msAppId = string.Empty;
		/// <summary>
		/// This is the same list handed to the adapter, so the click handler can index it by the
		/// tapped row position.
		/// </summary>
		public AppClassHeaders myAppClassHeaders = null;
		ClassHeaderListAdapter classHeaderListAdapter = null;

		ListView ClassHeaderListView = null;
		View actionbarview=null;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			// Window features must be requested before SetContentView, otherwise Android throws.
			RequestWindowFeature (WindowFeatures.Progress);
			SetProgressBarVisibility (true);
			SetContentView(Resource.Layout.class_header_screen);
				
			msTitle = Intent.GetStringExtra ("Title");
            msDataLocation = Intent.GetStringExtra ("DataLocation");
            msWeightInKgs = Intent.GetStringExtra("WeightInKgs");
			msAgeinDay = Intent.GetStringExtra("AgeinDay");
			msGender = Intent.GetStringExtra("Gender");
			msAppId = Intent.GetStringExtra("AppId");
			ClassHeaderListView = FindViewById<ListView>(Resource.Id.listview);

			actionBar = ActionBar;
			actionBar.SetDisplayShowCustomEnabled (true);

			actionbarview = LayoutInflater.Inflate(Resource.Layout.actionbartitle, null);

			TextView AppTitle = (TextView)actionbarview.FindViewById(Resource.Id.action_bar_title);
			AppTitle.Text = msTitle;
			actionBar.SetCustomView (actionbarview, new ActionBar.LayoutParams (ActionBar.LayoutParams.WrapContent, ActionBar.LayoutParams.WrapContent));

			// Set logo and show home button
			actionBar.SetLogo (Resource.Drawable.error);
			actionBar.DisplayOptions = ActionBarDisplayOptions.ShowCustom | ActionBarDisplayOptions.ShowHome | ActionBarDisplayOptions.ShowTitle;
			actionBar.NavigationMode = ActionBarNavigationMode.Standard; // Enable standard navigation mode
			actionBar.SetDisplayShowHomeEnabled (true);
			actionBar.SetDisplayHomeAsUpEnabled (true);

			Typeface fontRobotoLight = Typeface.CreateFromAsset (Assets, "fonts/Roboto-Light.ttf");

			if (ScreenCalculations.IsTablet(Resources.DisplayMetrics))
			{
				AppTitle.SetTextSize(ComplexUnitType.Sp, local.Constants.FontSizes.Tablet.ScreenHeader);
			}
			else
			{
				AppTitle.SetTextSize(ComplexUnitType.Sp, local.Constants.FontSizes.Phone.ScreenHeader);
			}

			AppTitle.SetTypeface(fontRobotoLight, TypefaceStyle.Bold);

			// This is plain concatenation, so DataLocation must end with its separator: "XML/"
			// gives "XML/classheaders.xml", and a null location formats as empty and gives just
			// "classheaders.xml".
			string sLocation = string.Format("{0}{1}", msDataLocation, "classheaders.xml");
			Stream ClassStrm = HelperAssets.GetAssetsStream(this, sLocation);
			myAppClassHeaders = ClassHeaderManager.PopulateAppClassHeadersFromStream(ClassStrm);
			classHeaderListAdapter = new ClassHeaderListAdapter (this, myAppClassHeaders.ClassHeaders);
						
			ClassHeaderListView.Adapter = classHeaderListAdapter;

			if (ClassHeaderListView != null) {
				ClassHeaderListView.ItemClick += delegate (object sender, AdapterView.ItemClickEventArgs e) {
					// There are three outcomes: a non-empty name with "Y" opens the class screen;
					// "N" shows the alert even if the name is empty; any other flag, or "Y" with
					// an empty name, does nothing.
					if(myAppClassHeaders.ClassHeaders[e.Position].Name != string.Empty && myAppClassHeaders.ClassHeaders[e.Position].isActive == "Y")
					{
						Intent intentClassScreen = new Intent (this,typeof(PinnedClassScreen));
						intentClassScreen.PutExtra("Title", msTitle); // pass on title
						intentClassScreen.PutExtra("DataLocation", msDataLocation); // pass on data location
						intentClassScreen.PutExtra("WeightInKgs", msWeightInKgs);
						intentClassScreen.PutExtra("AgeinDay", msAgeinDay);
						intentClassScreen.PutExtra("Gender", msGender);
						intentClassScreen.PutExtra("ClassHeaderName", myAppClassHeaders.ClassHeaders[e.Position].Name);
						intentClassScreen.PutExtra("AppId", msAppId);
						StartActivity(intentClassScreen);
					}
					else if(myAppClassHeaders.ClassHeaders[e.Position].isActive == "N")
					{
						AlertDialog.Builder alert = new AlertDialog.Builder(this);
						alert.SetTitle(Resource.String.classheadertitle);
						alert.SetMessage(Resource.String.classheaderdetail);
						alert.Show();
					}
				};
			}

			// Enable status bar color only on Android 5 and higher
			if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop) {
				// Without this flag the window does not draw the status bar background, so the
				// colour set on the next line would not show.
				Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
				Window.SetStatusBarColor(Android.Graphics.Color.LightGray);
			}       	
		}

		protected override void OnStart()
		{
			base.OnStart();
		}

		/// Methods override
		public override void OnBackPressed()
		{
			System.Console.WriteLine("Browser Activity :- Back Pressed");
			this.Finish();
		}
			
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			switch (item.ItemId)
			{
				// Home is the Up button enabled in OnCreate; it behaves like Back and finishes
				// this screen.
				case Android.Resource.Id.Home:
					// Add home or up navigation here
					Finish();
					return true;

				default:
					return base.OnOptionsItemSelected(item);
			}
		}
	}
}
