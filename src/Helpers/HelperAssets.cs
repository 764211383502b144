/*
 * Opens an asset file by name through the context's AssetManager; the caller owns the returned
 * stream.
 */
using System.IO;
using Android.Content;

namespace JALVERA.Droid.Helpers
{
	public static class HelperAssets
	{
		public static Stream GetAssetsStream (Context pContext, string psFileName)
		{
			return pContext.Assets.Open (psFileName);
		}
	}
}
