using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using jalvera.droidapp.common.adapters;

namespace JALVERA.Droid.Controls
{
	// A list that draws the section row of its top visible row above it, when that row is not a section row itself.
	public class PinnedSectionListView : ListView
	{
		public PinnedSectionListView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}

		public override void Draw (Canvas canvas)
		{
			IPinnedSectionListAdapter adapter = Adapter as IPinnedSectionListAdapter;
			int iPosition = FirstVisiblePosition;
			if (adapter != null && iPosition < adapter.Count && !IsPinned (adapter, iPosition)) {
				while (iPosition >= 0 && !IsPinned (adapter, iPosition)) {
					iPosition--;
				}
				if (iPosition >= 0) {
					adapter.GetView (iPosition, null, this).Draw (canvas);
				}
			}
			base.Draw (canvas);
		}

		static bool IsPinned (IPinnedSectionListAdapter adapter, int position)
		{
			return adapter.IsItemViewTypePinned (adapter.GetItemViewType (position));
		}
	}
}
