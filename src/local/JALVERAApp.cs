/*
 * Application subclass that exposes itself through Current, holds one shared CalcResults value and
 * fixes the thread culture to en-GB at startup.
 */
using System;
using Android.App;
using Android.Runtime;
using Android.Util;

using JALVERA.Common.BL;

namespace jalvera.droidapp.local
{
	[Application]
	public class JALVERAApp : Application
	{
		public static JALVERAApp Current
		{
			get;
			private set;
		}

		public static CalcResults gblCalcResult
		{
			get;
			set;
		}


		/// <summary>
		/// Xamarin.Android needs this JNI constructor; setting Current here makes it available
		/// before OnCreate runs.
		/// </summary>
		public JALVERAApp (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			Current = this;
		}

		public override void OnCreate ()
		{
			LogDebug("MAIN OnCreate ---------------------------------");
			// This is set before base.OnCreate so that number and date formatting on this thread
			// follow en-GB.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
			base.OnCreate ();
		}


		public override void OnTerminate ()
		{
			LogDebug("MAIN OnTerminate");
			base.OnTerminate ();
		}

		void HandleFinishedUpdate (object sender, EventArgs ea)
		{
			LogDebug ("MAIN HandleFinishedUpdate");
			LogDebug ("MAIN HandleFinishedUpdate complete");
		}

		/// <summary>
		/// Writes to both the console and logcat under the tag "JALVERA.Droid".
		/// </summary>
		public static void LogDebug (string message)
		{
			Console.WriteLine (message);
			Android.Util.Log.Debug ("JALVERA.Droid", message);
		}
	}
}
