/*
 * Supplies rows built from a list of class headers to a list view, filling a recycled row when one
 * is passed in.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using JALVERA.Common.BL;

namespace jalvera.droidapp.common.adapters
{
	// The topic list: a row a header, showing its Name.
	public class ClassHeaderListAdapter : BaseAdapter<ClassHeader>
	{
		Activity context;
		/// <summary>
		/// Kept by reference, so Count and the rows follow any later changes to the caller's list.
		/// </summary>
		List<ClassHeader> items;

		public ClassHeaderListAdapter (Activity context, List<ClassHeader> items)
		{
			this.context = context;
			this.items = items;
		}

		public override int Count {
			get { return items.Count; }
		}

		public override ClassHeader this [int position] {
			get { return items [position]; }
		}

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			// A recycled row already contains the Text1 view, so only its text changes; otherwise
			// the platform's one-line item layout is inflated.
			View view = convertView ?? context.LayoutInflater.Inflate (Android.Resource.Layout.SimpleListItem1, null);
			view.FindViewById<TextView> (Android.Resource.Id.Text1).Text = items [position].Name;
			return view;
		}
	}
}
