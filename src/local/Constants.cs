/*
 * Holds compile-time settings read elsewhere as const fields: application feature flags, asset
 * paths and file names, a preference key, input field widths and font sizes. Everything lives in
 * nested static classes, so values are referenced by path, such as
 * Constants.FontSizes.Phone.ScreenHeader. Tablet font sizes are computed from the phone ones, so
 * changing a phone size also changes its tablet counterpart.
 */
using System;
namespace jalvera.droidapp.local
{
	public class Constants
	{
		public Constants ()
		{
		}
		public static class Application
		{
			public const string Name = "Paediatric Emergencies Lite";
			public const string ShortName = "";
			public const string Version = "Ver 5.0 (1st February 2017)";

			public const bool UseClassHeaders = true;
			public const bool ShowSectionHeaders = true;
			public const bool ShowHeaderButton = false;
			public const bool ShowDrugHeaderButton = false;

			public const bool IsLiteVersion = true;
			public const string FullVersionUrl = "https://play.google.com/store/apps/details?id=com.jalvera.paediatricemergency&reviewId=0";

			public const bool ShowWeightSetting = false;
			public const bool ShowPDFSetting = false;
			public const bool ShowDrugLibrarySetting = false;
			public const string DefaultPDFSetting = "InternalApp";

			public const string AppID = "YOUR_APP_ID";

			public const int LastRefreshMonthsOverdue = 1;

			public const int MaxAgeYears = 16;
			public const double WeightTolerancePercentage = 50;

			public const bool ShowReview = false;
			public const string ReviewUrl = "";
		}

		public static class DataLocation
		{
			/// <summary>
			/// The trailing slash lets callers append a file name directly, as in "XML/" plus
			/// "classheaders.xml".
			/// </summary>
			public const string XML = "XML/";
			public const string InstructionsLocation = "paediatricemergency_instructions.html";
			public const string NoInstructionsLocation = "HTML/noinstructions.html";
			public const string DisclaimerLocation = "HTML/disclaimer.html";
			public const string PDFTempFileName = "PaediatricEmergency.pdf";
		}

		public static class XMLFileNames
		{
			public const string SupportFilename = "paediatricemergency_support.xml";
		}

		public static class Preferences
		{
			public const string BilirubinUnits = "BilirubinUnits";
		}

		public static class Dimensions
		{
			/// <summary>
			/// This is the same 1.5 factor that the Tablet font sizes apply in integer form.
			/// </summary>
			public const float TableToPhoneRatio = 1.5f;

			public const int YearsWidthNormal = 40;
			public const int MonthsWidthNormal = 40;
			public const int DaysWidthNormal = 40;
			public const int PoundsWidthNormal = 40;
			public const int OuncesWidthNormal = 40;
			public const int KgsWidthNormal = 55;
		}

		public static class FontSizes
		{
			public static class Phone
			{
				/// <summary>
				/// Phone sizes are in sp; ClassHeaderScreen passes ScreenHeader with
				/// ComplexUnitType.Sp.
				/// </summary>
				public const int PageTrim = 16;
				public const int HeaderListName = 18;
				public const int ClassHeader = 24;
				public const int ScreenHeader = 14;
				public const int SectionHeader = 20;

				public const int AlgorithmText = 12;
				public const int ListDrug = 14;
				public const int ListRoute = 14;
				public const int ListDose = 14;
				public const int ListComments = 12;
				public const int ListFormula = 12;
				public const int ListAdministration = 12;

				public const int WebLinkText = 12;
				public const int AdditionalValueTrim = 11;
			}
			public static class Tablet
			{
				/// <summary>
				/// Integer arithmetic is evaluated left to right, multiplying first and then
				/// dividing, so 14 * 3 / 2 = 21. Writing 3/2 first would give 1 and leave the sizes
				/// unchanged.
				/// </summary>
				public const int ScreenHeader = Phone.ScreenHeader * 3/2;
				public const int PageTrim = Phone.PageTrim * 3/2;
				public const int HeaderListName = Phone.HeaderListName * 3/2;
				public const int ClassHeader = Phone.ClassHeader * 3/2;
				public const int SectionHeader = Phone.SectionHeader * 3/2;

				public const int AlgorithmText = Phone.AlgorithmText * 3/2;
				public const int ListDrug = Phone.ListDrug * 3/2;
				public const int ListRoute = Phone.ListRoute * 3/2;
				public const int ListDose = Phone.ListDose * 3/2;
				public const int ListComments = Phone.ListComments * 3/2;
				public const int ListFormula = Phone.ListFormula * 3/2;
				public const int ListAdministration = Phone.ListAdministration * 3/2;

				public const int WebLinkText = Phone.WebLinkText * 3/2;
				/// <summary>
				/// Odd phone sizes truncate: 11 * 3 = 33, and 33 / 2 = 16, not 16.5.
				/// </summary>
				public const int AdditionalValueTrim = Phone.AdditionalValueTrim * 3/2;
			}
		}
	}
}
