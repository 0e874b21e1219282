/*
 * Base provider for the home-screen counter widgets. OnUpdate reads the default number from
 * preferences and shows a loading view at once. It then builds the real RemoteViews on a
 * background task and pushes them to the same widget ids. The large and small subclasses only
 * choose which service builds the views.
 */
using System.Threading.Tasks;
using Android.Appwidget;
using Android.Content;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Widgets.Services;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Widgets.Components
{
    // The home-screen widgets: on each update they show the default line's credit and counters (GeneralTools.UpdateMyWidgets asks for one).
    public abstract class CountersWidget : AppWidgetProvider
    {
        protected abstract Task<RemoteViews> BuildUpdate(Context context, string defaultNumber);

        public override void OnUpdate(Context context, AppWidgetManager appWidgetManager, int[] appWidgetIds)
        {
            var preferences = InterfacesResolver.Resolve<IPreferencesHandler>();
            // The key is "default_number" with the stored user_last_cf value appended; for
            // example, a value of "X1" gives the key "default_numberX1".
            var defaultNumber = preferences.GetString("default_number" + preferences.GetString("user_last_cf"));
            // The loading view is pushed first so the widget shows something while the build runs.
            appWidgetManager.UpdateAppWidget(appWidgetIds, BaseWidgetService.GetLoadingView(context));
            // The build runs off the receiver's thread; whichever BuildUpdate result finishes last
            // is what the widgets show.
            Task.Run(async () => appWidgetManager.UpdateAppWidget(appWidgetIds, await BuildUpdate(context, defaultNumber)));
        }
    }

    /// <summary>
    /// Not exported, so only the system widget host and this app can send it the update broadcast.
    /// </summary>
    [BroadcastReceiver(Label = "RenlaRia", Exported = false)]
    [Android.App.IntentFilter(new[] { AppWidgetManager.ActionAppwidgetUpdate })]
    public class CountersLargeWidget : CountersWidget
    {
        // Hands the build to the large-widget service.
        protected override Task<RemoteViews> BuildUpdate(Context context, string defaultNumber) => CountersLargeWidgetService.BuildUpdate(context, true, defaultNumber);
    }

    [BroadcastReceiver(Label = "RenlaRia", Exported = false)]
    [Android.App.IntentFilter(new[] { AppWidgetManager.ActionAppwidgetUpdate })]
    public class CountersSmallWidget : CountersWidget
    {
        // Hands the build to the small-widget service.
        protected override Task<RemoteViews> BuildUpdate(Context context, string defaultNumber) => CountersSmallWidgetService.BuildUpdate(context, true, defaultNumber);
    }
}
