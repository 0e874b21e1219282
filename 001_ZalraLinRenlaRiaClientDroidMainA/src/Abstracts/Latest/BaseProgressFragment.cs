/*
 * Lets a fragment hosted in a BaseProgressActivity advance the flow; the Activity cast throws
 * InvalidCastException under any other host.
 */
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest
{
using Android.OS;
using Android.Views;
public abstract class BaseProgressFragment<T> : BaseFragment<T>
{
public BaseProgressFragment() { }
protected BaseProgressActivity Activity { get { return (BaseProgressActivity)base.Activity; } }
protected void GoToNextPage() { Activity.GoToNextPage(); }
}
}
