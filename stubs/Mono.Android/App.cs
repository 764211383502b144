// Stand-in for Mono.Android: Android.App, with the host part that starts, finishes and re-creates activities.
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	public class ActivityAttribute : Attribute
	{
		public string Label, Theme;
		public bool MainLauncher;
	}

	public class ApplicationAttribute : Attribute { }

	public class Application : Context
	{
		public Application(IntPtr javaReference, JniHandleOwnership transfer) { }
		public virtual void OnCreate() { }
		public virtual void OnTerminate() { }
	}

	public class Activity : Context
	{
		// The activities started and not finished, the one on screen last.
		public static readonly List<Activity> BackStack = new List<Activity>();

		public Intent Intent { get; set; }
		public ActionBar ActionBar { get; } = new ActionBar();
		public Window Window { get; } = new Window();
		public LayoutInflater LayoutInflater => new LayoutInflater(this);

		protected virtual void OnCreate(Bundle savedInstanceState) { }
		protected virtual void OnStart() { }
		protected virtual void OnSaveInstanceState(Bundle outState) { }
		public virtual void OnBackPressed() => Finish();
		public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
		/// <summary>
		/// Always reports success, unlike Android, where a feature requested after content is set
		/// throws.
		/// </summary>
		public bool RequestWindowFeature(WindowFeatures featureId) => true;
		public void SetProgressBarVisibility(bool visible) { }
		public void SetContentView(int layoutResID) => Window.DecorView = LayoutInflater.Inflate(layoutResID, null);
		public T FindViewById<T>(int id) where T : View => Window.DecorView.FindViewById<T>(id);

		/// <summary>
		/// Runs OnCreate and then OnStart at once on the calling thread, unlike Android, which
		/// schedules an activity's creation after the current callback returns and also calls
		/// OnResume.
		/// </summary>
		internal void Start(Bundle state)
		{
			BackStack.Add(this);
			OnCreate(state);
			if (BackStack.Contains(this))
				OnStart();
		}

		public void Finish()
		{
			bool onTop = BackStack.LastOrDefault() == this;
			if (BackStack.Remove(this) && onTop && BackStack.Count > 0)
				BackStack[^1].OnStart();
		}

		public void Recreate()
		{
			Bundle state = new Bundle();
			OnSaveInstanceState(state);
			Activity activity = (Activity)Activator.CreateInstance(GetType());
			activity.Intent = Intent;
			BackStack.Remove(this);
			activity.Start(state);
		}
	}

	[Flags]
	public enum ActionBarDisplayOptions { ShowHome = 2, ShowTitle = 8, ShowCustom = 16 }

	public enum ActionBarNavigationMode { Standard }

	public class ActionBar
	{
		public View CustomView { get; private set; }
		public ActionBarDisplayOptions DisplayOptions { get; set; }
		public ActionBarNavigationMode NavigationMode { get; set; }

		public void SetCustomView(View view, LayoutParams layoutParams) => CustomView = view;
		public void SetLogo(int resId) { }
		public void SetDisplayShowCustomEnabled(bool showCustom) { }
		public void SetDisplayShowHomeEnabled(bool showHome) { }
		public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) { }

		public class LayoutParams : ViewGroup.LayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }
		}
	}

	public class AlertDialog
	{
		// The dialog on screen, until one of its buttons or items is clicked.
		public static AlertDialog Current;

		string title, message;
		string[] items;
		EventHandler<DialogClickEventArgs> onItem, onPositive, onNegative;

		public View View { get; private set; }

		// which: an item's position, -1 for OK, -2 for Cancel.
		public void Click(int which)
		{
			Current = null;
			(which == -1 ? onPositive : which == -2 ? onNegative : onItem)?.Invoke(this, new DialogClickEventArgs(which));
		}

		public void Draw(Canvas canvas)
		{
			foreach (string text in new[] { title, message }.Where(t => t != null))
				canvas.DrawText(text, 0, 0, null);
			for (int i = 0; items != null && i < items.Length; i++)
				canvas.DrawText(i + ": " + items[i], 0, 0, null);
			View?.Draw(canvas);
		}

		public class Builder
		{
			readonly Context context;
			readonly AlertDialog dialog = new AlertDialog();

			public Builder(Context context) { this.context = context; }

			public Builder SetTitle(int titleId) => SetTitle(context.Resources.GetString(titleId));
			public Builder SetTitle(string title) { dialog.title = title; return this; }
			public Builder SetMessage(int messageId) { dialog.message = context.Resources.GetString(messageId); return this; }
			public Builder SetView(View view) { dialog.View = view; return this; }
			public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) { dialog.items = items; dialog.onItem = handler; return this; }
			/// <summary>
			/// The button text is ignored here; Android shows it as the button's label.
			/// </summary>
			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.onPositive = handler; return this; }
			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.onNegative = handler; return this; }
			public AlertDialog Show() => Current = dialog;
		}
	}
}

namespace Android.Support.V4.App
{
	public class FragmentActivity : Android.App.Activity { }
}
