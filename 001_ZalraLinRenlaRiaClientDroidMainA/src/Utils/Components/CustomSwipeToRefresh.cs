/*
 * Adds no behavior to SwipeRefreshLayout; both constructors pass straight to the base, and the one
 * with attributes is the one XML inflation calls.
 */
using Android.Content;
using Android.Util;
using AndroidX.SwipeRefreshLayout.Widget;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components
{
    // Pull-to-refresh layout of the dashboard.
    public class CustomSwipeToRefresh : SwipeRefreshLayout
    {
        public CustomSwipeToRefresh(Context context) : base(context) { }
        public CustomSwipeToRefresh(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
