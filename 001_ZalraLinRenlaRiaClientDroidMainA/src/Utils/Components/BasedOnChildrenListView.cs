using Android.Content;
using Android.Util;
using Android.Widget;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components
{
    // A list as tall as its rows, for lists inside scrolling containers.
    public class BasedOnChildrenListView : ListView
    {
        public BasedOnChildrenListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
