/*
 * A list adapter that can also report whether a given view type is pinned.
 */
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace jalvera.droidapp.common.adapters
{
    public interface IPinnedSectionListAdapter : IListAdapter
    {
        bool IsItemViewTypePinned(int viewType);
    }
}
