/*
 * Counts a screen as a tablet when its shorter side, in density-independent pixels, reaches 600;
 * for example 1080 by 1920 at density 3 gives 360, so not a tablet.
 */
using System;
using Android.Util;

namespace JALVERA.Droid.Helpers
{
	public static class ScreenCalculations
	{
		public static bool IsTablet (DisplayMetrics pMetrics)
		{
			return Math.Min (pMetrics.WidthPixels, pMetrics.HeightPixels) / pMetrics.Density >= 600;
		}
	}
}
