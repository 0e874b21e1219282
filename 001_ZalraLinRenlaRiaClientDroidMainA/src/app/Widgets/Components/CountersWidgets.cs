using Android.Content;
using Android.Appwidget;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Widgets.Components
{
    [BroadcastReceiver(Label = "RenlaRia", Exported = false)]
    public class CountersLargeWidget : AppWidgetProvider
    {
    }

    [BroadcastReceiver(Label = "RenlaRia", Exported = false)]
    public class CountersSmallWidget : AppWidgetProvider
    {
    }
}
