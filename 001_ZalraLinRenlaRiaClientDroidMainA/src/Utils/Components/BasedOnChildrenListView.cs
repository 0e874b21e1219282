using Android.Content;
using Android.Util;
using Android.Widget;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components
{
    // A list that is as tall as all its rows, for lists inside a scrolling page.
    public class BasedOnChildrenListView : ListView
    {
        public BasedOnChildrenListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
