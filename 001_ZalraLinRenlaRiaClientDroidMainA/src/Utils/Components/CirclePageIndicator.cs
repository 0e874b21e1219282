using Android.Content;
using Android.Util;
using Android.Views;
using AndroidX.ViewPager.Widget;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components
{
    // The dots under a pager: one for each page, the current one marked.
    public class CirclePageIndicator : View
    {
        private ViewPager pager;

        public CirclePageIndicator(Context context) : base(context) { }
        public CirclePageIndicator(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public void SetViewPager(ViewPager viewPager)
        {
            pager = viewPager;
            pager.PageSelected += (sender, e) => Invalidate();
            // A tap on the dots turns to the page before (the first page: the next one), as a tap on their left half does.
            Click += (sender, e) => pager.CurrentItem = pager.CurrentItem > 0 ? pager.CurrentItem - 1 : System.Math.Min(1, pager.Adapter.Count - 1);
            Invalidate();
        }
    }
}
