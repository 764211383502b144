// Stand-in for Mono.Android: Android.Content, Android.Content.Res, Android.Content.PM and Android.OS.
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;

namespace Android.Content
{
	public class Context
	{
		public AssetManager Assets { get; } = new AssetManager();
		public Resources Resources => Resources.System;

		/// <summary>
		/// Creates and starts the activity immediately, before StartActivity returns; Android only
		/// starts it after the caller's current callback finishes.
		/// </summary>
		public void StartActivity(Intent intent)
		{
			Activity activity = (Activity)Activator.CreateInstance(intent.Type);
			activity.Intent = intent;
			activity.Start(null);
		}
	}

	public class Intent
	{
		readonly Dictionary<string, string> extras = new Dictionary<string, string>();
		internal readonly Type Type;

		public Intent(Context packageContext, Type type) { Type = type; }

		public Intent PutExtra(string name, string value) { extras[name] = value; return this; }
		public Intent PutExtras(Intent src) { foreach (var extra in src.extras) extras[extra.Key] = extra.Value; return this; }
		public string GetStringExtra(string name) => extras.GetValueOrDefault(name);
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs(int which) { Which = which; }
		public int Which { get; }
	}
}

namespace Android.Content.Res
{
	public class AssetManager
	{
		public Stream Open(string fileName) => File.OpenRead(Path.Combine(AppContext.BaseDirectory, "Assets", fileName));
	}

	public class Resources
	{
		static Type designer;

		public static Resources System { get; } = new Resources();
		public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

		// The app's Resource.Id, .Layout or .String fields.
		internal static FieldInfo[] Fields(string kind)
		{
			designer ??= AppDomain.CurrentDomain.GetAssemblies()
				.Select(a => a.GetType(a.GetCustomAttribute<ResourceDesignerAttribute>()?.FullName ?? "-"))
				.First(t => t != null);
			return designer.GetNestedType(kind).GetFields();
		}

		internal static string Name(string kind, int id) => Fields(kind).First(f => (int)f.GetValue(null) == id).Name;

		public string GetString(int resId) =>
			XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "values", "strings.xml")).Root.Elements()
				.First(e => (string)e.Attribute("name") == Name("String", resId)).Value;
	}
}

namespace Android.Content.PM
{
	public enum ScreenOrientation { Portrait = 1 }
}

namespace Android.OS
{
	public class Bundle
	{
		readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public string GetString(string key) => values.GetValueOrDefault(key);
		public void PutString(string key, string value) => values[key] = value;
	}

	public enum BuildVersionCodes { Lollipop = 21 }

	public static class Build
	{
		public static class VERSION
		{
			/// <summary>
			/// Always reports Lollipop, unlike a device, which reports its own API level.
			/// </summary>
			public static BuildVersionCodes SdkInt => BuildVersionCodes.Lollipop;
		}
	}
}
