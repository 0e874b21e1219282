/*
 * A page indicator that follows a ViewPager. It can be bound, optionally at a start position, told
 * the current item, chained to another page listener, and refreshed.
 */
using AndroidX.ViewPager.Widget;
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Interfaces
{
public interface IPageIndicator : ViewPager.IOnPageChangeListener
{
void SetViewPager(ViewPager view);
void SetViewPager(ViewPager view, int initialPosition);
void SetCurrentItem(int item);
void SetOnPageChangeListener(ViewPager.IOnPageChangeListener listener);
void NotifyDataSetChanged();
}
}
