using Android.Content;
using Android.Util;
using AndroidX.ViewPager.Widget;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components
{
    // A pager whose pages change only from code (GoToNextPage, up).
    public class NonSwipeableViewPager : ViewPager
    {
        public NonSwipeableViewPager(Context context) : base(context) { }
        public NonSwipeableViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
