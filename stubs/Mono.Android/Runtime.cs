// Stand-in for Mono.Android: Android.Util, Android.Runtime, Java.Lang and Android's own resource ids.
namespace Android.Util
{
	public enum ComplexUnitType { Px, Dip, Sp }

	public class DisplayMetrics
	{
		/// <summary>
		/// A fixed 1080 by 1920 screen, unlike a device's own metrics.
		/// </summary>
		public int WidthPixels = 1080, HeightPixels = 1920;
		public float Density = 3;
	}

	public static class Log
	{
		public static void Debug(string tag, string msg) => System.Diagnostics.Debug.WriteLine(tag + ": " + msg);
	}

	public interface IAttributeSet { }
}

namespace Android.Runtime
{
	public enum JniHandleOwnership { DoNotTransfer }

	[AttributeUsage(AttributeTargets.Assembly)]
	public class ResourceDesignerAttribute : Attribute
	{
		public ResourceDesignerAttribute(string fullName) { FullName = fullName; }
		public string FullName { get; }
		public bool IsApplication { get; set; }
	}
}

namespace Java.Lang
{
	public class Object { }
}

namespace Android
{
	public static class Resource
	{
		public static class Id
		{
			public const int Home = 16908332, Text1 = 16908308;
		}

		public static class Layout
		{
			public const int SimpleListItem1 = 17367043;
		}
	}
}
