/*
 * Shows calculated drug dosages, grouped by class, in a pinned-section list. OnCreate reads the
 * patient and data parameters from the intent extras, parses the numeric ones and styles the
 * action bar. If a saved bundle holds serialised additional criteria, OnCreate restores them.
 * OnStart then runs GetCalcResults, stores the result in JALVERAApp.gblCalcResult and binds a new
 * adapter that shares the criteria list. OnSaveInstanceState serialises that same list, so a
 * recreated screen keeps its criteria instead of rebuilding them.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.OS;
using Android.Views;
using Android.Content;
using Android.Widget;
using Android.Support.V4.App;
using System.IO;
using Android.Graphics;
using Android.Util;

using JALVERA;
using JALVERA.Common;
using JALVERA.Droid;
using JALVERA.Droid.Controls;
using JALVERA.Droid.Helpers;
using JALVERA.Common.BL;
using JALVERA.Common.BL.Managers;

using jalvera.droidapp.common.activities;
using jalvera.droidapp.common.adapters;
using jalvera.droidapp.common.helpers;
using jalvera.droidapp.local;
using Resource = JALVERA.Droid.Resource;

namespace jalvera.droidapp.common.activities
{
	[Activity (Label = "", Theme="@style/Theme.ActionBarHome")]
	public class PinnedClassScreen : FragmentActivity
	{
		string msTitle = string.Empty;
		string msSubTitle = string.Empty;
		string msDataLocation = string.Empty;
		string msWeightInKgs = string.Empty;
		string msAgeinDay = string.Empty;
		string msGender = string.Empty;
		string msClassHeaderName = string.Empty;
		string msSettings = string.Empty;
		string msAppId = string.Empty;
		ActionBar actionBar;
		bool mbUseSavedValues;
		double pdAgeinDays;
		double pdWeightInKgs;
		int miClassSetting;
		View vwCustomActionBar;
		ListView ClassListView;
		AlgorithmClass myClassAlgorithm;
		List<LinkClass> myWebLinks;
		/// <summary>
		/// One list is shared by the restored state, GetCalcResults (which appends to it), the
		/// adapter and OnSaveInstanceState.
		/// </summary>
		List<AdditionalCriteria> myAdditionalCriterias;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			// Cleared first so that only a bundle which actually deserialises to criteria marks
			// the values as saved.
			mbUseSavedValues = false;

			if (bundle != null) 
			{
				var p = bundle.GetString ("AppAdditionalCriterias");
				// The key matches the one written in OnSaveInstanceState. When deserialisation
				// yields an object, its list is kept, and the flag stops GetCalcResults from
				// appending a second copy of each criterion.
				AppAdditionalCriterias myAppAdditionalCriterias = (AppAdditionalCriterias)XMLUtility.Deserialise (p, typeof(AppAdditionalCriterias));
				if (myAppAdditionalCriterias != null) {
					myAdditionalCriterias = myAppAdditionalCriterias.AdditionalCriterias;
					mbUseSavedValues = true;
				}
			}

			// Window features must be requested before SetContentView, which is why this comes
			// ahead of the layout inflation below.
			RequestWindowFeature(WindowFeatures.Progress);
			SetProgressBarVisibility(true);

			msTitle = Intent.GetStringExtra("Title");
			msDataLocation = Intent.GetStringExtra("DataLocation");
			msWeightInKgs = Intent.GetStringExtra("WeightInKgs");
			msAgeinDay = Intent.GetStringExtra("AgeinDay");
			msGender = Intent.GetStringExtra("Gender");
			msClassHeaderName = Intent.GetStringExtra("ClassHeaderName");
			msSettings = Intent.GetStringExtra("Settings");
			msAppId = Intent.GetStringExtra("AppId");

			pdAgeinDays = Convert.ToDouble(msAgeinDay);
			pdWeightInKgs = Convert.ToDouble(msWeightInKgs);
			// A value above zero later makes GetCalcResults filter the loaded classes through
			// ClassManager.GetAppClasses.
			miClassSetting = Convert.ToInt32(msSettings);

			actionBar = ActionBar;
			actionBar.SetDisplayShowCustomEnabled(true);

			vwCustomActionBar = LayoutInflater.Inflate(Resource.Layout.actionbartitle, null);
			TextView customTitle = vwCustomActionBar.FindViewById<TextView>(Resource.Id.action_bar_title);
			customTitle.Text = msTitle;

			actionBar.SetCustomView(vwCustomActionBar, new ActionBar.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent));
			actionBar.SetLogo(JALVERA.Droid.Resource.Drawable.error); 
			actionBar.DisplayOptions=ActionBarDisplayOptions.ShowCustom | ActionBarDisplayOptions.ShowTitle | ActionBarDisplayOptions.ShowHome; 
			actionBar.NavigationMode=ActionBarNavigationMode.Standard;
			actionBar.SetDisplayShowHomeEnabled(true);
			actionBar.SetDisplayHomeAsUpEnabled(true);

			Android.Graphics.Typeface fontRobotoLight = Typeface.CreateFromAsset (Assets, "fonts/Roboto-Light.ttf");
			if (ScreenCalculations.IsTablet (this.Resources.DisplayMetrics) == false) {
				customTitle.SetTextSize (ComplexUnitType.Dip, local.Constants.FontSizes.Phone.ScreenHeader);
			} else {
				customTitle.SetTextSize (ComplexUnitType.Dip, local.Constants.FontSizes.Tablet.ScreenHeader);
			}
			customTitle.SetTypeface (fontRobotoLight, TypefaceStyle.Bold);

			SetContentView(Resource.Layout.pinned_list_layout);

			ClassListView = FindViewById<ListView>(Resource.Id.listView1);	

			// Setting the status bar colour needs the DrawsSystemBarBackgrounds flag, and both
			// exist only from Lollipop onward.
			if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
			{
				this.Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
				this.Window.SetStatusBarColor (Color.LightGray);
			}
		}

		protected override void OnStart() 
		{
			base.OnStart ();
			// OnStart can run more than once. Without saved values, the list is replaced each time
			// so GetCalcResults refills it from empty instead of adding to the previous run.
			if (mbUseSavedValues == false) {
				myAdditionalCriterias = new List<AdditionalCriteria> ();
			}
			// The calculation is redone on every start, and the global result is assigned before
			// the adapter is built.
			JALVERAApp.gblCalcResult = GetCalcResults (msDataLocation, pdWeightInKgs, pdAgeinDays, msGender, msClassHeaderName, miClassSetting, myAdditionalCriterias, mbUseSavedValues);
			var adapter = new MyPinnedSectionListAdapter (this, Android.Resource.Layout.SimpleListItem1, Android.Resource.Id.Text1, HelperPinnedClasses.PrepareItems (), myAdditionalCriterias, msClassHeaderName, msAppId);
			ClassListView.Adapter = adapter;
			// Each start creates a fresh adapter and subscribes this handler to it.
			adapter.MoveTo += MoveToNewPosition;
		}

		void MoveToNewPosition(object sender, MyEventArgs e) {
			// ReturnValue carries a list position as text. An empty string means no scroll, and a
			// non-numeric value would throw in Convert.ToInt32.
			if (e.ReturnValue != string.Empty) {
				ClassListView.SetSelection (Convert.ToInt32(e.ReturnValue));
			}
		}

		// Save state information so it can be restored when the screen is recreated.
		protected override void OnSaveInstanceState(Bundle savedState)
		{
			base.OnSaveInstanceState(savedState);
			AppAdditionalCriterias myAppAdditionalCriterias = new AppAdditionalCriterias();
			myAppAdditionalCriterias.AdditionalCriterias = myAdditionalCriterias;
			savedState.PutString("AppAdditionalCriterias", myAppAdditionalCriterias.Serialise ());
		}

		public override void OnBackPressed()
		{
			Console.WriteLine("Class Screen :- Back Pressed");
			DisposeObjects();
			Finish();
		}

		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			int itemId = item.ItemId;
			if (itemId == Android.Resource.Id.Home) {
				DisposeObjects ();
				Finish ();
				return true;
			}
			return base.OnOptionsItemSelected (item);
		}

		void DisposeObjects() 
		{
			Console.WriteLine("Class Screen :- DisposeObjects");
		}

		/// <summary>
		/// Builds the CalcResults in three passes over the loaded classes: compute dosages per
		/// class, flag each class's first and last dosage, then derive additional criteria from
		/// dosages flagged "Y".
		/// </summary>
		public CalcResults GetCalcResults(string psDataLocation, double pdWeightInKgs, double pdAgeinDays, string psSex, string psClassHeaderName, int piClassSettings, List<AdditionalCriteria> pobjAdditionalCriterias, bool pbUseSavedValues)
		{
			CalcResults myCalcResult = new CalcResults ();
			myCalcResult.AgeInDays = pdAgeinDays;
			myCalcResult.WeightInKgs = pdWeightInKgs;
			myCalcResult.Sex = psSex;

			string sFileName = string.Empty;
			string sFilePath = string.Empty;
			// Strips spaces, brackets and slashes from the header. For example, location "data/"
			// and header "Renal (Adult)" give "data/RenalAdult.xml".
			if (psClassHeaderName != string.Empty) {
				sFilePath = psClassHeaderName.Replace (" ", "");
				sFilePath = sFilePath.Replace(")","");
				sFilePath = sFilePath.Replace("(","");
				sFilePath = sFilePath.Replace("/","");
				sFileName = string.Format("{0}{1}.xml", psDataLocation, sFilePath);
			} else {
				// With no header, the combined classes file under the data location is loaded
				// instead.
				sFilePath = "classes.xml";
				sFileName = string.Format("{0}{1}", psDataLocation, sFilePath);
			}

			Stream sData = HelperAssets.GetAssetsStream(this, sFileName);

			AppClasses myAppClasses = new AppClasses ();

			AlgorithmClass classAlgorithm;

			if (psClassHeaderName != string.Empty) {
				AppClass myAppClass = ClassManager.PopulateAppClass (sData);
				myAppClasses.Classes.Add (myAppClass.Class);
			} else {
				// When the setting is positive, all classes are loaded and then narrowed by that
				// setting.
				if (piClassSettings > 0) {
					AppClasses myAppClassesReload = ClassManager.PopulateAppClasses (sData);
					myAppClasses = ClassManager.GetAppClasses (myAppClassesReload, piClassSettings);
				} else {
					myAppClasses = ClassManager.PopulateAppClasses (sData);
				}
			}
			List<ClassCalcDosage> myClassCalcDosages = new List<ClassCalcDosage> ();

			// The dosage counter is passed by ref and never reset, so numbering continues across
			// every class and drug.
			int iClassId = 0;
			int iDosageNumber = 0;
			foreach (Class objClass in myAppClasses.Classes) {
				// Class IDs are 1-based, in file order.
				iClassId += 1;
				ClassCalcDosage aClass = new ClassCalcDosage ();
				aClass.ClassName = objClass.Name;
				aClass.ID = iClassId;
				List<LinkClass> colLinks = objClass.LinkClasses;

				classAlgorithm = objClass.Algorithm;
				// These fields are overwritten on each pass, so after the loop they hold the last
				// class's algorithm and links.
				myClassAlgorithm = objClass.Algorithm;

				myWebLinks = objClass.LinkClasses;

				List<CalcDosage> myCalcDosages = new List<CalcDosage>();
				// The drug counter restarts for each class, unlike the dosage counter.
				int iDrugNumber = 0;
				foreach (Drug drug in objClass.Drugs) {
					CalcDosage calcDosage = new CalcDosage(); 

					foreach (Dosage dosage in drug.Dosages) {
						// Every dosage of a drug is calculated into the same CalcDosage object.
						HelperDrugsFormulaCalculator.CalculateDosage(true, psDataLocation, "CALC", pdWeightInKgs, pdAgeinDays, psSex, ref iDosageNumber, classAlgorithm, ref iDrugNumber, drug, calcDosage, dosage, drug.Number, pobjAdditionalCriterias, null, false, false, false, true);
					}

					// A drug whose calculation left the Drug field empty is left out of the class.
					if (string.IsNullOrEmpty (calcDosage.Drug) == false) {
						myCalcDosages.Add (calcDosage);
					}
				}

				aClass.CalcDosages = myCalcDosages;
				aClass.LinkClasses = colLinks;
				aClass.Algorithm = myClassAlgorithm;

				myClassCalcDosages.Add (aClass);
			}

			//Mark the first and last dosage of each class
			foreach (ClassCalcDosage aClassCalcDosage in myClassCalcDosages) {
				// With a single dosage in a class, that dosage gets both the header and the footer
				// flag.
				int iCalcDosageNumber = 0;
				foreach (CalcDosage calcDosage in aClassCalcDosage.CalcDosages) {
					iCalcDosageNumber += 1;
					calcDosage.ContainsHeader = false;
					calcDosage.ContainsFooter = false;
					if (iCalcDosageNumber == 1) {
						calcDosage.ContainsHeader = true;
					}
					if (iCalcDosageNumber == aClassCalcDosage.CalcDosages.Count) {
						calcDosage.ContainsFooter = true;
					}
				}
			}

			foreach (ClassCalcDosage myClassCalcDosage in myClassCalcDosages) {
				foreach (CalcDosage myCalcDosage in myClassCalcDosage.CalcDosages) {
					// A dosage yields one criterion holding up to two values, keyed by the
					// dosage's Number parsed as an integer.
					if (myCalcDosage.HasAdditionalValue1 == "Y" || myCalcDosage.HasAdditionalValue2 == "Y") {
						AdditionalCriteria myAdditionalCriteria = new AdditionalCriteria ();
						myAdditionalCriteria.DosageNumber = Convert.ToInt32 (myCalcDosage.Number);
						if (myCalcDosage.HasAdditionalValue1 == "Y") {
							AdditionalValue myAdditionalValue = HelperDrugsFormulaCalculator.GetAdditionalValueFromString (1, myCalcDosage.AdditionalValue1);
							myAdditionalCriteria.AdditionValues.Add (myAdditionalValue);
							// A value marked "C" flags the whole criterion as having common
							// values.
							if (myAdditionalValue.CommonOrIndividual == "C") {
								myAdditionalCriteria.hasCommonValues = true;
							}
						}
						if (myCalcDosage.HasAdditionalValue2 == "Y") {
							AdditionalValue myAdditionalValue = HelperDrugsFormulaCalculator.GetAdditionalValueFromString (2, myCalcDosage.AdditionalValue2);
							myAdditionalCriteria.AdditionValues.Add (myAdditionalValue);
							if (myAdditionalValue.CommonOrIndividual == "C") {
								myAdditionalCriteria.hasCommonValues = true;
							}
						}
						// With restored values, the freshly built criteria are discarded, so the
						// saved entries are kept unchanged.
						if (pbUseSavedValues == false) {
							myAdditionalCriterias.Add (myAdditionalCriteria);
						}
					}
				}
			}

			myCalcResult.ClassCalcDosages = myClassCalcDosages;

			return myCalcResult;
		}

	}

}
