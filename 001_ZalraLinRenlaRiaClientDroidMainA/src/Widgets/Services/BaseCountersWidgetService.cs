/*
 * A widget service base whose binding always returns null, so clients cannot bind to it.
 */
using Android.App;
using Android.Content;
using Android.OS;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Widgets.Services
{
    [Service]
    public abstract class BaseCountersWidgetService : BaseWidgetService
    {
        public override IBinder OnBind(Intent intent) => null;
    }
}
