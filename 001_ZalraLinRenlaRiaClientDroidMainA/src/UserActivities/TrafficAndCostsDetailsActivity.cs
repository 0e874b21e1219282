/*
 * Fetches the cost detail of a phone number over a period and lists it as text. The request is
 * built from the intent on the UI thread and sent off it. On success, the header and one TextView
 * per row are added back on the UI thread; failures go to the shared exception handler. The
 * toolbar back arrow finishes the activity.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.TrafficCosts;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities
{
    // Every traffic event with a cost in the chosen period, one row each under the backend's column titles.
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Exported = false)]
    public class TrafficAndCostsDetailsActivity : BaseUserActivity
    {
        TextView tvHeader;
        LinearLayout llRows;

        protected override string ToolbarTitle => GetString(Resource.String.traffic_and_costs_details_title);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_traffic_costs_details);
            InitToolbarComponents();
            AddBackToolbarIcon();
            tvHeader = FindViewById<TextView>(Resource.Id.tvTrafficDetailsHeader);
            llRows = FindViewById<LinearLayout>(Resource.Id.llTrafficDetailsRows);

            // Same tick-based dates as the channel screen; a missing extra gives the DateTime at
            // tick 0.
            var request = GetTrafficCostsDetail.Request.Create(Intent.GetStringExtra("phone_number"),
                new DateTime(Intent.GetLongExtra("start_date", 0)), new DateTime(Intent.GetLongExtra("end_date", 0)));
            Task.Run(async () =>
            {
                try
                {
                    var data = await RenlaRiaServices.GetTrafficCostsDetail(request);
                    RunOnUiThread(() =>
                    {
                        // Header values are joined with " | "; for example, values Date, Number,
                        // Cost give "Date | Number | Cost".
                        tvHeader.Text = string.Join(" | ", data.Headers.Select(h => h.Value));
                        // Rows are appended after whatever llRows already holds, each row's
                        // details in the same " | " form as the header.
                        foreach (var row in data.Rows)
                            llRows.AddView(new TextView(this) { Id = Resource.Id.tvTrafficDetailsRow, Text = string.Join(" | ", row.Details) });
                    });
                }
                catch (Exception ex)
                {
                    // Errors are handled on the UI thread; the header and rows then stay as the
                    // layout left them.
                    RunOnUiThread(() => ExceptionProvider.Instance.ProcessServerExpection(ex));
                }
            });
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Home closes only this screen and reports the item as handled.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Finish();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
