using System.IO;
using Android.Content;

namespace JALVERA.Droid.Helpers
{
	public static class HelperAssets
	{
		// A seekable copy, as the managers read a stream more than once.
		public static Stream GetAssetsStream (Context pContext, string psFileName)
		{
			MemoryStream myStream = new MemoryStream ();
			using (Stream asset = pContext.Assets.Open (psFileName)) {
				asset.CopyTo (myStream);
			}
			myStream.Position = 0;
			return myStream;
		}
	}
}
