/*
 * Shows a traffic and cost summary for one phone number over a date range, lets the user change
 * the range, and opens a detail screen for a tapped row. The range comes from a period dialog
 * (last 3, 7 or 30 days, or manual) or from two date pickers; each accepted change goes through
 * SetStartDate or SetEndDate and then RefreshDataWithLoader. RefreshDataWithLoader shows the
 * loader and runs RefreshData on a worker task, which fetches the summary, caches it in data and
 * passes it to RefreshUi for filtering and display. A generation counter lets only the newest
 * fetch replace data and hide the loader. The phone number and dates survive recreation through
 * the arguments bundle and the saved instance state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Widget;
using Android.OS;
using Android.Views;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.TrafficCosts.GetTrafficCostsSummary;
using Android.Content;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Others.History;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    public class TrafficAndCostsSummaryFragment : BaseRenlaRiaFragment
    {

        /// <summary>
        /// Positions in periodChoicesTitles; the array built in OnCreate lists its titles in this
        /// same order.
        /// </summary>
        private const int PERDIOD_INDEX_LAST_3_DAYS = 0;
        private const int PERDIOD_INDEX_LAST_7_DAYS = 1;
        private const int PERDIOD_INDEX_LAST_30_DAYS = 2;
        private const int PERDIOD_INDEX_PREVIOUS_MANUAL_SELECT = 3;

        private DateTime startDate;
        private DateTime endDate;

        protected override RenlaRiaThemeEnum Theme => RenlaRiaThemeEnum.Light;

        /// <summary>
        /// Optional callback run once after a refresh that follows a date change;
        /// hasOnRefreshByDates records that such a change is pending.
        /// </summary>
        private Action mOnRefreshByDates = null;
        private bool hasOnRefreshByDates = false;

        /// <summary>
        /// Last summary fetched, kept so the no-cost checkbox can re-filter the rows without a new
        /// call.
        /// </summary>
        private Response data;

        private string[] periodChoicesTitles;

        string phoneNumber;
        bool mBasedOnChildList = false;

        public static TrafficAndCostsSummaryFragment NewInstance(string phoneNumber, bool basedOnChildList = false, Action onRefreshByDates = null)
        {
            var f = new TrafficAndCostsSummaryFragment();

            // The default range runs from today at midnight back three days, matching the first
            // period title. For example, if today is the 10th, the range is the 7th to the 10th.
            f.endDate = DateTime.Now.Date;
            f.startDate = f.endDate.AddDays(-3);

            f.phoneNumber = phoneNumber;
            f.mBasedOnChildList = basedOnChildList;
            f.mOnRefreshByDates = onRefreshByDates;

            // Only the phone number and the flag go into the arguments; the dates are carried by
            // OnSaveInstanceState, and the callback lives only on this instance.
            var args = new Bundle();
            args.PutString("phone_number", phoneNumber);
            args.PutBoolean("based_on_child_list", basedOnChildList);
            f.Arguments = args;

            return f;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (Arguments != null)
            {
                phoneNumber = Arguments.GetString("phone_number");
                mBasedOnChildList = Arguments.GetBoolean("based_on_child_list");
            }

            // Saved state overrides the arguments; each GetLong falls back to the field's current
            // ticks when its key is missing.
            if (savedInstanceState != null)
            {
                phoneNumber = savedInstanceState.GetString("phone_number", phoneNumber);
                startDate = new DateTime(savedInstanceState.GetLong("start_date", startDate.Ticks));
                endDate = new DateTime(savedInstanceState.GetLong("end_date", endDate.Ticks));
            }

            periodChoicesTitles = new string[] 
            {
                Activity.GetString(Resource.String.filter_last_3days),
                Activity.GetString(Resource.String.filter_last_7days),
                Activity.GetString(Resource.String.filter_last_30days),
                Activity.GetString(Resource.String.filter_others_manual)
            };
        }

        Button btnIntervalSelector;
        Button btnStartDate;
        Button btnEndDate;
        LinearLayout mLoader;
        View mListContainer;
        ListView lvSummary;
        CheckBox cbShowNoCosts;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_traffic_summary, container, false);

            btnIntervalSelector = view.FindViewById<Button>(Resource.Id.trafficFilterByPeriodBtn);
            btnStartDate = view.FindViewById<Button>(Resource.Id.trafficFilterStartDateBtn);
            btnEndDate = view.FindViewById<Button>(Resource.Id.trafficFilterEndDateBtn);
            mLoader = view.FindViewById<LinearLayout>(Resource.Id.ll_loader);
            mListContainer = view.FindViewById<View>(Resource.Id.ll_summaries);
            lvSummary = view.FindViewById<ListView>(Resource.Id.lv_summaries);
            cbShowNoCosts = view.FindViewById<CheckBox>(Resource.Id.cb_show_no_costs);
            
            lvSummary.Adapter = new TrafficCostsSummaryAdapter(Activity, new TrafficCostsSummaryItem[0]);

            SetupComponents();

            // Data is not restored after recreation, so the fetch runs again. Because the fetch is
            // asynchronous, the RefreshUi call that follows usually sees the old data (null on a
            // fresh instance) and mainly writes the date texts to the buttons.
            if (savedInstanceState == null || data == null)
            {
                RefreshDataWithLoader();
                RefreshUi(data);
            }

            return view;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutString("phone_number", phoneNumber);
            outState.PutLong("start_date", startDate.Ticks);
            outState.PutLong("end_date", endDate.Ticks);
        }

        /// <summary>
        /// Incremented by every RefreshData; a fetch whose number is no longer the latest drops its
        /// result.
        /// </summary>
        private int refreshGeneration;

        private void SetupComponents()
        {
            btnIntervalSelector.Text = periodChoicesTitles.First();
            btnStartDate.Text = startDate.ToString("dd-MM-yyyy");
            btnEndDate.Text = endDate.ToString("dd-MM-yyyy");

            btnIntervalSelector.Click += BtnIntervalSelector_Click;
            btnStartDate.Click += BtnStartDate_Click;
            btnEndDate.Click += BtnEndDate_Click;

            lvSummary.ItemClick += (sender, e) => {

                // Before a detail screen opens, the host MainActivity is passed false through
                // SetAllowNextResumeRefresh.
                if (Activity is MainActivity)
                    (Activity as MainActivity).SetAllowNextResumeRefresh(false);

                var summaryItem = (lvSummary.Adapter as TrafficCostsSummaryAdapter)[e.Position];
                Intent intentDetails = null;

                // The row type picks the screen. total_cost opens cost details, recharges_history
                // opens recharge history, and any other non-blank type opens channel details with
                // that type and the checkbox value. A blank or null type opens nothing. Dates
                // travel as ticks.
                if (summaryItem.Type == "total_cost")
                {
                    intentDetails = new Intent(Activity, typeof(TrafficAndCostsDetailsActivity));
                    intentDetails.PutExtra("phone_number", phoneNumber);
                    intentDetails.PutExtra("start_date", startDate.Ticks);
                    intentDetails.PutExtra("end_date", endDate.Ticks);
                }
                else if (summaryItem.Type == "recharges_history")
                {
                    intentDetails = new Intent(Activity, typeof(RechargeHistoryActivity));
                    intentDetails.PutExtra("phone_number", phoneNumber);
                    intentDetails.PutExtra("start_date", startDate.Ticks);
                    intentDetails.PutExtra("end_date", endDate.Ticks);
                }
                else if (!String.IsNullOrWhiteSpace(summaryItem.Type))
                {
                    intentDetails = new Intent(Activity, typeof(TrafficAndCostsChannelDetailsActivity));
                    intentDetails.PutExtra("phone_number", phoneNumber);
                    intentDetails.PutExtra("start_date", startDate.Ticks);
                    intentDetails.PutExtra("end_date", endDate.Ticks);
                    intentDetails.PutExtra("show_no_cost", cbShowNoCosts.Checked);
                    intentDetails.PutExtra("channel_type", summaryItem.Type);
                }

                if (intentDetails != null)
                    StartActivity(intentDetails);
            };

            // Toggling only re-filters the cached data; no new fetch is made.
            cbShowNoCosts.CheckedChange += (sender, e) => {
                RefreshUi(data);
            };
        }

        private void BtnIntervalSelector_Click(object sender, EventArgs e)
        {
            var dialog = PeriodSelectorDialog.NewInstance(Activity, periodChoicesTitles, OnDialogChoiceSelected);
            // The cast requires the host to be a MainActivity, whose chat alert trigger becomes
            // the dialog's dismiss listener.
            dialog.SetDismissListener(((MainActivity)Activity).chatAlertTrigger);
            dialog.Show(FragmentManager, "PeriodSelectorDialog");
        }

        private void BtnStartDate_Click(object sender, EventArgs e)
        {
            var dialog = DatePickerDialog.NewInstance(startDate, OnStartDateChanged);
            dialog.SetDismissListener(((MainActivity)Activity).chatAlertTrigger);
            dialog.Show(FragmentManager, "DatePickerDialog");
        }

        private void BtnEndDate_Click(object sender, EventArgs e)
        {
            var dialog = DatePickerDialog.NewInstance(endDate, OnEndDateChanged);
            dialog.SetDismissListener(((MainActivity)Activity).chatAlertTrigger);
            dialog.Show(FragmentManager, "DatePickerDialog");
        }

        private void OnDialogChoiceSelected(int index)
        {
            btnIntervalSelector.Text = periodChoicesTitles[index];

            // The manual choice only relabels the button and leaves the dates and data unchanged
            // until a date picker sets them.
            if (index != PERDIOD_INDEX_PREVIOUS_MANUAL_SELECT)
            {
                switch (index)
                {
                    case PERDIOD_INDEX_LAST_3_DAYS:
                        // The end is set first because each start is computed from the new
                        // endDate. For example, with today the 10th, the 7-day choice gives the
                        // 3rd to the 10th.
                        SetEndDate(DateTime.Now.Date);
                        SetStartDate(endDate.AddDays(-3));
                        break;
                    case PERDIOD_INDEX_LAST_7_DAYS:
                        SetEndDate(DateTime.Now.Date);
                        SetStartDate(endDate.AddDays(-7));
                        break;
                    case PERDIOD_INDEX_LAST_30_DAYS:
                        SetEndDate(DateTime.Now.Date);
                        SetStartDate(endDate.AddDays(-30));
                        break;
                }

                RefreshDataWithLoader();
            }
        }

        private void OnStartDateChanged (DateTime date)
        {
            // A start later than the current end is rejected with a toast and nothing changes; a
            // start equal to the end is accepted.
            if (date > endDate)
            {
                ToastHandler.ShowToast(Resource.String.mobile_date_error_msg_5, ToastLength.Short);
                return;
            }

            //Manual
            btnIntervalSelector.Text = periodChoicesTitles[PERDIOD_INDEX_PREVIOUS_MANUAL_SELECT];
            SetStartDate(date);

            RefreshDataWithLoader();
        }

        private void OnEndDateChanged (DateTime date)
        {
            if (date < startDate)
            {
                ToastHandler.ShowToast(Resource.String.mobile_date_error_msg_4, ToastLength.Short);
                return;
            }

            // Compared with the current instant, so today's date at midnight passes while any
            // later day is refused.
            if (date > DateTime.Now)
            {
                ToastHandler.ShowToast(Resource.String.mobile_date_error_msg_3, ToastLength.Short);
                return;
            }

            //Manual
            btnIntervalSelector.Text = periodChoicesTitles[PERDIOD_INDEX_PREVIOUS_MANUAL_SELECT];
            SetEndDate(date);

            RefreshDataWithLoader();
        }

        private void RefreshDataWithLoader()
        {
            Activity.RunOnUiThread(() =>
            {
                // Views are null-checked because SetPhoneNumber can start a refresh whether or not
                // the view has been created.
                if (mLoader != null)
                    mLoader.Visibility = ViewStates.Visible;
                if (mListContainer != null)
                    mListContainer.Visibility = ViewStates.Gone;
            });

            Task.Run(async () =>
            {
                await RefreshData();
            });
        }

        private async Task RefreshData ()
        {
            // Claims a new generation before the await. The request captures the phone number and
            // dates now, so changes made during the call only take effect in a later refresh.
            var generation = System.Threading.Interlocked.Increment(ref refreshGeneration);
            // A blank phone number falls back to the host's SelectedPhoneNumber.
            var myRequest = Request.Create((String.IsNullOrWhiteSpace (phoneNumber) ? SelectedPhoneNumber : phoneNumber), startDate, endDate);

            try
            {
                var response = await RenlaRiaServices.GetTrafficCostsSummary(myRequest);
                // Example: refresh A takes generation 1 and refresh B takes 2. If A's response
                // arrives after B has started, 1 != 2 and A is discarded, so an older, slower call
                // cannot overwrite newer data.
                if (generation != System.Threading.Volatile.Read(ref refreshGeneration))
                    return;
                data = response;
                RefreshUi(data);
            }
            catch (Exception ex)
            {
                Activity.RunOnUiThread(() =>
                {
                    ExceptionProvider.Instance.ProcessServerExpection(ex);
                });
            }
            finally
            {
                //Hide loader
                Activity?.RunOnUiThread(() =>
                {
                    // Only the newest fetch hides the loader and shows the list, so the loader
                    // stays up while a later call is still running. This also runs after an error,
                    // so the callback below can fire even when the fetch failed.
                    if (generation != System.Threading.Volatile.Read(ref refreshGeneration))
                        return;
                    if (mLoader != null)
                        mLoader.Visibility = ViewStates.Gone;
                    if (mListContainer != null)
                        mListContainer.Visibility = ViewStates.Visible;

                    // The flag is cleared before the invoke, so the callback runs once per batch
                    // of date changes.
                    if (hasOnRefreshByDates)
                    {
                        hasOnRefreshByDates = false;
                        //Raise
                        mOnRefreshByDates?.Invoke();
                    }
                });
            }
        }

        private void RefreshUi (Response newData)
        {
            Activity.RunOnUiThread(() => {

                //Fill data
                var startDateString = "";
                var endDateString = "";
                if (startDate != null)
                    startDateString = startDate.ToString("dd-MM-yyyy");
                if (endDate != null)
                    endDateString = endDate.ToString("dd-MM-yyyy");

                if (btnStartDate != null)
                    btnStartDate.Text = startDateString;
                if (btnEndDate != null)
                    btnEndDate.Text = endDateString;

                if(newData != null)
                {
                    var sections = newData.Sections;
                    if (sections != null)
                    {
                        // mms rows without detail are always dropped; when the checkbox is
                        // unchecked, rows flagged HasNoCost are dropped as well.
                        var mmsToRemove = sections.Where(q => q.Type.Equals("mms") && !q.HasDetail);

                        if (!cbShowNoCosts.Checked)
                            sections = sections.Where(e => !e.HasNoCost).Except(mmsToRemove);
                        else
                            sections = sections.Except(mmsToRemove);

                        (lvSummary.Adapter as TrafficCostsSummaryAdapter).SetData (sections.ToArray());
                        (lvSummary.Adapter as TrafficCostsSummaryAdapter).NotifyDataSetChanged();

                        // When the fragment was built with basedOnChildList, the list height is
                        // set from the heights of its children.
                        if (mBasedOnChildList)
                            GeneralTools.SetListViewHeightBasedOnChildren(lvSummary);
                    }
                }
            });
        }

        private void SetStartDate (DateTime value)
        {
            // Marks a date change so the next completed refresh raises mOnRefreshByDates.
            hasOnRefreshByDates = true;
            startDate = value;
            btnStartDate.Text = startDate.ToString("dd-MM-yyyy");
        }

        private void SetEndDate(DateTime value)
        {
            hasOnRefreshByDates = true;
            endDate = value;
            btnEndDate.Text = endDate.ToString("dd-MM-yyyy");
        }

        public override void OnStart()
        {
            base.OnStart();

        }

        /// <summary>
        /// Updates the phone number from Child List Item Click and refresh fragment UI.
        /// </summary>
        /// <param name="phoneNumber">Phone number.</param>
        public void SetPhoneNumber(string phoneNumber)
        {
            // Passing the current number again does nothing; a different number replaces it and
            // starts a new fetch.
            if (this.phoneNumber != phoneNumber)
            {
                this.phoneNumber = phoneNumber;
                RefreshDataWithLoader();
            }
        }
    }
}
