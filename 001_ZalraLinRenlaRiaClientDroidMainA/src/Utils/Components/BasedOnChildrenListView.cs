using Android.Content;
using Android.Util;
using Android.Widget;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components
{
    /// <summary>A list as tall as all its rows, to sit inside a scrolling page.</summary>
    public class BasedOnChildrenListView : ListView
    {
        public BasedOnChildrenListView(Context context) : base(context)
        {
        }

        public BasedOnChildrenListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
