// Stand-in for Mono.Android: Android.Views, Android.Widget and Android.Graphics; views draw their text on a Canvas.
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Views
{
	public class View
	{
		public View(Context context, IAttributeSet attrs = null) { }

		public int Id { get; set; }
		public event EventHandler Click;

		public bool PerformClick()
		{
			Click?.Invoke(this, EventArgs.Empty);
			return Click != null;
		}

		public virtual View FindViewById(int id) => Id == id ? this : null;
		public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
		public virtual void Draw(Canvas canvas) { }
	}

	public abstract class ViewGroup : View
	{
		readonly List<View> children = new List<View>();

		public ViewGroup(Context context, IAttributeSet attrs = null) : base(context, attrs) { }

		public int ChildCount => children.Count;
		public View GetChildAt(int index) => children[index];
		public void AddView(View child) => children.Add(child);
		public override View FindViewById(int id) => base.FindViewById(id) ?? children.Select(c => c.FindViewById(id)).FirstOrDefault(v => v != null);
		public override void Draw(Canvas canvas) => children.ForEach(c => c.Draw(canvas));

		public class LayoutParams
		{
			public const int WrapContent = -2;
			public LayoutParams(int width, int height) { }
		}
	}

	// Builds views from Resources/layout/<name>.xml: an element names the view's type, @+id/x gives Resource.Id.x.
	public class LayoutInflater
	{
		readonly Context context;

		public LayoutInflater(Context context) { this.context = context; }

		public View Inflate(int resource, ViewGroup root)
		{
			if (resource == Android.Resource.Layout.SimpleListItem1)
				return new TextView(context) { Id = Android.Resource.Id.Text1 };
			return Build(XElement.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "layout", Resources.Name("Layout", resource) + ".xml")));
		}

		View Build(XElement element)
		{
			string name = element.Name.LocalName, id = (string)element.Attributes().FirstOrDefault(a => a.Name.LocalName == "id");
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name) ?? a.GetType("Android.Widget." + name)).First(t => t != null);
			View view = (View)Activator.CreateInstance(type, context, null);
			if (id != null)
				view.Id = (int)Resources.Fields("Id").First(f => f.Name == id.Substring(id.IndexOf('/') + 1)).GetValue(null);
			foreach (XElement child in element.Elements())
				((ViewGroup)view).AddView(Build(child));
			return view;
		}
	}

	public interface IMenuItem
	{
		int ItemId { get; }
	}

	public enum WindowFeatures { Progress = 2 }

	public enum WindowManagerFlags { DrawsSystemBarBackgrounds = int.MinValue }

	public class Window
	{
		public View DecorView { get; set; }
		public void AddFlags(WindowManagerFlags flags) { }
		public void SetStatusBarColor(Color color) { }
	}
}

namespace Android.Widget
{
	public class TextView : View
	{
		public TextView(Context context, IAttributeSet attrs = null) : base(context, attrs) { }

		public string Text { get; set; }
		public float TextSize { get; private set; }
		public ComplexUnitType TextSizeUnit { get; private set; }

		/// <summary>
		/// Keeps the size in the given unit; Android converts it, and TextSize reads back in
		/// pixels.
		/// </summary>
		public void SetTextSize(ComplexUnitType unit, float size) { TextSizeUnit = unit; TextSize = size; }
		/// <summary>
		/// Ignored here, so drawn text carries no font, unlike Android.
		/// </summary>
		public void SetTypeface(Typeface tf, TypefaceStyle style) { }
		public override void Draw(Canvas canvas) => canvas.DrawText(Text, 0, 0, null);
	}

	public class EditText : TextView
	{
		public EditText(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
	}

	public static class AdapterView
	{
		public class ItemClickEventArgs : EventArgs
		{
			public int Position { get; init; }
		}
	}

	// Draws the rows from the first visible one down, a line a row led by its position.
	public class ListView : ViewGroup
	{
		public ListView(Context context, IAttributeSet attrs = null) : base(context, attrs) { }

		public IListAdapter Adapter { get; set; }
		public int FirstVisiblePosition { get; private set; }
		public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;

		/// <summary>
		/// Takes effect at once; on Android, FirstVisiblePosition changes only after the next
		/// layout pass.
		/// </summary>
		public void SetSelection(int position) => FirstVisiblePosition = position;

		public bool PerformItemClick(View view, int position, long id)
		{
			ItemClick?.Invoke(this, new AdapterView.ItemClickEventArgs { Position = position });
			return ItemClick != null;
		}

		public override void Draw(Canvas canvas)
		{
			for (int i = FirstVisiblePosition; i < Adapter.Count; i++)
			{
				Canvas row = new Canvas();
				Adapter.GetView(i, null, this).Draw(row);
				canvas.DrawText(i + ": " + string.Join(" | ", row.Lines), 0, 0, null);
			}
		}
	}

	public interface IListAdapter
	{
		int Count { get; }
		int GetItemViewType(int position);
		View GetView(int position, View convertView, ViewGroup parent);
	}

	public abstract class BaseAdapter<T> : Java.Lang.Object, IListAdapter
	{
		public abstract int Count { get; }
		public abstract T this[int position] { get; }
		public virtual int GetItemViewType(int position) => 0;
		public abstract View GetView(int position, View convertView, ViewGroup parent);
	}

	public class ArrayAdapter<T> : BaseAdapter<T>
	{
		readonly int resource, textViewResourceId;
		readonly IList<T> objects;

		public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects)
		{
			Context = context;
			this.resource = resource;
			this.textViewResourceId = textViewResourceId;
			this.objects = objects;
		}

		public Context Context { get; }
		public override int Count => objects.Count;
		public override T this[int position] => objects[position];

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View view = convertView ?? new LayoutInflater(Context).Inflate(resource, parent);
			view.FindViewById<TextView>(textViewResourceId).Text = this[position].ToString();
			return view;
		}
	}
}

namespace Android.Graphics
{
	public class Typeface
	{
		public static Typeface CreateFromAsset(AssetManager mgr, string path)
		{
			mgr.Open(path).Dispose();
			return new Typeface();
		}
	}

	public enum TypefaceStyle { Normal, Bold }

	public struct Color
	{
		public static Color LightGray;
	}

	public class Paint { }

	// Keeps the text drawn on it, a line a call.
	public class Canvas
	{
		public List<string> Lines { get; } = new List<string>();
		/// <summary>
		/// Records only the text, ignoring position and paint, whereas Android renders pixels.
		/// </summary>
		public void DrawText(string text, float x, float y, Paint paint) => Lines.Add(text);
	}
}
