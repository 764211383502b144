// The ids that aapt gives src/Resources.
[assembly: Android.Runtime.ResourceDesigner("JALVERA.Droid.Resource", IsApplication = true)]

namespace JALVERA.Droid
{
	public partial class Resource
	{
		public partial class Drawable
		{
			public const int error = 0x7f020000;
		}

		public partial class Id
		{
			public const int action_bar_title = 0x7f060000, listview = 0x7f060001, listView1 = 0x7f060002;
		}

		public partial class Layout
		{
			public const int actionbartitle = 0x7f030000, class_header_screen = 0x7f030001, pinned_list_layout = 0x7f030002;
		}

		public partial class String
		{
			public const int classheadertitle = 0x7f040000, classheaderdetail = 0x7f040001;
		}
	}
}
