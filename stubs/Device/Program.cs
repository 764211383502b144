// Stand-in for the phone: runs the app and prints its screen after each command read from stdin (see README.md).
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;

Application app = Phone.Start(args);
string line = "";
while (Activity.BackStack.Count > 0 && line != null)
{
	Phone.Screen().ForEach(Console.WriteLine);
	try
	{
		if ((line = Console.ReadLine()) != null)
			Phone.Run(line);
	}
	catch (Exception e)
	{
		Console.WriteLine(e.Message);
	}
}
if (Activity.BackStack.Count == 0)
	app.OnTerminate();

public class Phone : IMenuItem
{
	public int ItemId => Android.Resource.Id.Home;

	// Makes the [Application] class and starts the launcher, or the activity named first, with the key=value extras.
	public static Application Start(params string[] args)
	{
		Type[] types = typeof(JALVERA.Droid.Resource).Assembly.GetTypes();
		List<string> words = args.ToList();
		Resources.System.DisplayMetrics.Density = words.Remove("--tablet") ? 1 : 3;
		string name = words.FirstOrDefault(w => !w.Contains('='));
		Application app = (Application)Activator.CreateInstance(types.First(t => t.IsDefined(typeof(ApplicationAttribute))), IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
		app.OnCreate();
		Intent intent = new Intent(app, types.First(t => name == null ? t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true : t.Name == name));
		foreach (string extra in words.Where(w => w.Contains('=')))
			intent.PutExtra(extra.Remove(extra.IndexOf('=')), extra.Substring(extra.IndexOf('=') + 1));
		app.StartActivity(intent);
		return app;
	}

	// The action bar's title with its size, then a line for each thing that the content and any dialog draw.
	public static List<string> Screen()
	{
		Activity top = Activity.BackStack[^1];
		TextView title = (TextView)top.ActionBar.CustomView;
		Canvas canvas = new Canvas();
		canvas.DrawText($"{title.Text} ({title.TextSize} {title.TextSizeUnit})", 0, 0, null);
		top.Window.DecorView.Draw(canvas);
		AlertDialog.Current?.Draw(canvas);
		return canvas.Lines;
	}

	public static void Run(string command)
	{
		Activity top = Activity.BackStack[^1];
		ListView list = (ListView)top.Window.DecorView;
		AlertDialog dialog = AlertDialog.Current;
		string[] word = command.Split(' ', 3);
		int n = word.Length > 1 ? int.Parse(word[1]) : 0;
		switch (word[0])
		{
			case "tap":
				View row = list.Adapter.GetView(n, null, list);
				if (!row.PerformClick())
					list.PerformItemClick(row, n, n);
				break;
			case "choose": dialog.Click(n); break;
			case "ok": dialog.Click(-1); break;
			case "cancel": dialog.Click(-2); break;
			case "type":
				ViewGroup fields = (ViewGroup)dialog.View;
				Enumerable.Range(0, fields.ChildCount).Select(fields.GetChildAt).OfType<EditText>().ElementAt(n).Text = word[2];
				break;
			case "scroll": list.SetSelection(n); break;
			case "rotate": top.Recreate(); break;
			case "back": top.OnBackPressed(); break;
			case "up": top.OnOptionsItemSelected(new Phone()); break;
		}
	}
}
