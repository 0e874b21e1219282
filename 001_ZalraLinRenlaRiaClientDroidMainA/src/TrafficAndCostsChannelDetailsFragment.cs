/*
 * A fragment that shows traffic and cost details for one phone line and channel over a date range,
 * as sections in a RecyclerView. NewInstance sets the line, the dates, the channel and the initial
 * no-cost toggle. OnCreateView finds the views, wires them in SetupComponents and starts the first
 * load. Every load goes through RefreshDataWithLoader, which shows the swipe spinner and runs
 * RefreshData on a background task. RefreshData calls the service, stores the sections in a field
 * and passes them to RefreshUi, which filters them and hands them to the adapter on the UI thread.
 * Picking either date or pulling to refresh reruns this whole path, while toggling the checkbox
 * only refilters the stored sections.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.TrafficCosts;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Utils.Extensions;
using DatePickerDialog = ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs.DatePickerDialog;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp
{
    public class TrafficAndCostsChannelDetailsFragment : BaseRenlaRiaFragment
    {
        private string phoneNumber;
        private DateTime startDate;
        private DateTime endDate;
        private string channelType;
        private bool showNoCosts;
        private TrafficCostsChannelSection[] sections;
        private TrafficCostsChannelSectionAdapter adapter;


        private Button btnStartDate;
        private Button btnEndDate;
        private CheckBox cbShowNoCosts;
        private RecyclerView lvSections;
        private AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout mSwipeRefreshLayout;

        /// <summary>
        /// The fields are set directly on the new instance; nothing is put into the fragment's
        /// Arguments bundle.
        /// </summary>
        public static TrafficAndCostsChannelDetailsFragment NewInstance(string phoneNumber, DateTime startDate,
            DateTime endDate, string channelType, bool showNoCost)
        {
            return new TrafficAndCostsChannelDetailsFragment
            {
                phoneNumber = phoneNumber,
                startDate = startDate,
                endDate = endDate,
                channelType = channelType,
                showNoCosts = showNoCost
            };
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var b = inflater.Inflate(Resource.Layout.fragment_dettaglio_traffico_costi_canale, container, false);

            this.btnStartDate = b.FindViewById<Button>(Resource.Id.fragment_dettaglio_traffico_costi_canale_btnStartDate);
            this.btnEndDate = b.FindViewById<Button>(Resource.Id.fragment_dettaglio_traffico_costi_canale_btnEndDate);
            this.lvSections = b.FindViewById<RecyclerView>(Resource.Id.fragment_dettaglio_traffico_costi_canale_lvSections);
            this.cbShowNoCosts = b.FindViewById<CheckBox>(Resource.Id.fragment_dettaglio_traffico_costi_canale_cbShowNoCosts);
            this.mSwipeRefreshLayout = b.FindViewById<AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout>(Resource.Id.fragment_dettaglio_traffico_costi_canale_swipe_refresh_layout);

            SetupComponents();

            // Loading starts as soon as the views are wired, but the spinner and the data arrive
            // later, through the background task.
            RefreshDataWithLoader();

            return b;
        }


        void SetupComponents()
        {
            SetToolbarTitleByChannel(channelType);

            var llm = new LinearLayoutManager(Activity);
            llm.Orientation = LinearLayoutManager.Vertical;
            lvSections.SetLayoutManager(llm);
            // The adapter starts empty and takes the checkbox's current state, because the value
            // from showNoCosts is applied only further down.
            adapter = new TrafficCostsChannelSectionAdapter(Activity, new TrafficCostsChannelSection[0], cbShowNoCosts.Checked);
            lvSections.SetAdapter(adapter);

            // The handler is attached before Checked is set from showNoCosts, so that assignment
            // fires it when the value changes. The adapter flag is updated then, while sections is
            // still null and RefreshUi does nothing.
            cbShowNoCosts.CheckedChange += (sender, e) =>
            {
                adapter.SetHasNoCost(e.IsChecked);
                // This reuses the last loaded sections without a new request; until the first load
                // finishes they are null and nothing happens.
                RefreshUi(sections);
            };
            // The date is formatted as day, full month name and four-digit year in the current
            // culture, then passed through Capitalize.
            btnStartDate.Text = startDate.ToString("dd MMMM yyyy").Capitalize();
            btnStartDate.Click += BtnStartDate_Click; ;

            btnEndDate.Text = endDate.ToString("dd MMMM yyyy").Capitalize();
            btnEndDate.Click += BtnEndDate_Click;

            cbShowNoCosts.Checked = showNoCosts;

            // Pull-to-refresh reloads the data with the current dates.
            mSwipeRefreshLayout.Refresh += (sender, e) => { RefreshDataWithLoader(); };
        }

        void BtnStartDate_Click(object sender, EventArgs e)
        {
            DatePickerDialog.NewInstance(this.startDate, (date) =>
            {
                // A start date later than the current end date is rejected with a toast and leaves
                // the state unchanged; a start date equal to the end date is allowed.
                if (date > endDate)
                {
                    ToastHandler.ShowToast(Resource.String.TrafficCosts_StartDateEndDateError);
                    return;
                }

                this.startDate = date;
                btnStartDate.Text = startDate.ToString("dd MMMM yyyy").Capitalize();
                RefreshDataWithLoader();
            }).Show(FragmentManager, "DatePickerDialog");
        }

        void BtnEndDate_Click(object sender, EventArgs e)
        {
            DatePickerDialog.NewInstance(this.endDate, (date) =>
            {
                // The end date must not be earlier than the start date or later than the current
                // moment, and each of these failures shows its own toast.
                if (date < startDate)
                {
                    ToastHandler.ShowToast(Resource.String.TrafficCosts_EndDateStartDateError);
                    return;
                }
                if (date > DateTime.Now)
                {
                    ToastHandler.ShowToast(Resource.String.ToastFutureDateErrorMessage);
                    return;
                }
                this.endDate = date;
                btnEndDate.Text = endDate.ToString("dd MMMM yyyy").Capitalize();
                RefreshDataWithLoader();
            }).Show(FragmentManager, "DatePickerDialog");
        }

        void RefreshDataWithLoader()
        {
            // Posting to the UI thread lets this be called from any thread; the spinner is
            // switched off again in RefreshData's finally block.
            Activity.RunOnUiThread(() => mSwipeRefreshLayout.Refreshing = true);
            // The task is not awaited, so callers return at once; errors are handled inside
            // RefreshData.
            Task.Run(async () => { await RefreshData(); });
        }

        async Task RefreshData()
        {
            var req = GetTrafficCostsChannelDetail.Request.Create(
              phoneNumber,
              startDate,
              endDate,
              channelType);

            try
            {
                // The field is replaced only when the call succeeds, so after a failure the
                // checkbox still refilters the previous sections.
                sections = (await RenlaRiaServices.GetTrafficCostsChannelDetail(req)).List;
                // This runs on the background task, and RefreshUi posts its own work to the UI
                // thread.
                RefreshUi(sections);
            }
            catch (Exception ex)
            {
                // The exception handler is run on the UI thread.
                Activity.RunOnUiThread(() =>
                {
                    ExceptionProvider.Instance.ProcessServerExpection(ex, null, true);
                });
            }
            finally
            {
                // The spinner is cleared after both success and failure.
                Activity.RunOnUiThread(() => mSwipeRefreshLayout.Refreshing = false);
            }
        }

        void RefreshUi(TrafficCostsChannelSection[] newSections)
        {
            // A null input, as before the first successful load, leaves the list untouched.
            if (newSections != null)
            {
                Activity.RunOnUiThread(() =>
                {
                    // When checked, every section is shown; when unchecked, only sections with at
                    // least one detail whose HasNoCost is false are kept.
                    if (cbShowNoCosts.Checked)
                    {
                        adapter.SetItems(newSections);
                    }
                    else
                    {
                        TrafficCostsChannelSection[] trafficCostsChannelSections = newSections;
                        // Example: section A with details [no cost, cost] and section B with [no
                        // cost, no cost] leave only A.
                        int length = trafficCostsChannelSections.Count();
                        var nSections = new System.Collections.Generic.List<TrafficCostsChannelSection>();
                        //We iterate through the sections
                        for (int i = 0; i < length; i++)
                        {
                            TrafficCostsChannelSection trafficCostsChannelSection = trafficCostsChannelSections[i];
                            TrafficCostsChannelSectionDetails[] sectionDetails = trafficCostsChannelSection.Details;
                            //We check if the section contains at least a detail with cost
                            var itemsWithCostCount = sectionDetails.Where(el => !el.HasNoCost).Count();
                            //If the section does not contain any item with cost we discard it
                            if (itemsWithCostCount > 0)
                            {
                                nSections.Add(newSections[i]);
                            }
                        }
                        adapter.SetItems(nSections.ToArray());
                    }

                    // This notification runs after both branches, so the list redraws with
                    // whichever set of items was chosen.
                    adapter.NotifyDataSetChanged();
                });
            }
        }

        /// <summary>
        /// Known channel codes map to localized strings, with sms shown in upper case; any other
        /// value is shown as given, capitalized.
        /// </summary>
        void SetToolbarTitleByChannel(string channel)
        {
            string title;
            switch (channel)
            {
                case "voce":
                    title = Activity.GetString(Resource.String.TrafficAndCostsActivity_Channel_Voice);
                    break;
                case "sms":
                    title = Activity.GetString(Resource.String.TrafficAndCostsActivity_Channel_Sms).ToUpper();
                    break;
                case "canone":
                    title = Activity.GetString(Resource.String.TrafficAndCostsActivity_Channel_Fee);
                    break;
                case "internet":
                    title = Activity.GetString(Resource.String.TrafficAndCostsActivity_Channel_Web);
                    break;
                default:
                    title = channel.Capitalize();
                    break;
            }
            SetToolbarTitle(title);
        }

        public override void OnStart()
        {
            base.OnStart();
        }
    }
}
