using Android.Content;
using Android.Util;
using Android.Widget;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components
{
    // A ListView as tall as its items, for lists inside a scrolling page.
    public class BasedOnChildrenListView : ListView
    {
        public BasedOnChildrenListView(Context context) : base(context) { }
        public BasedOnChildrenListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
