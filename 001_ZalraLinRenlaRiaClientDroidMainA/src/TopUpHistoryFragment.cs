/*
 * Shows top-up history sections for one SIM between two dates, with controls to change the SIM and
 * both dates. Each change, a pull-to-refresh and every OnStart call RefreshDataWithLoader. That
 * method turns on the swipe spinner and fetches on a background task. RefreshData builds the
 * request from the current SIM and dates, stores the returned sections and pushes them to the
 * adapter on the UI thread. Errors go to the exception provider, and the spinner is always cleared
 * in the finally block.
 */
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters;
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Exceptions;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Extensions;
using System;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp
{
    public class TopUpHistoryFragment : BaseRenlaRiaFragment
    {
        #region Private Fields
        private UserSim selectedSim;
        private DateTime startDate;
        private DateTime endDate;
        private TrafficCostsChannelSection[] sections;
        #endregion

        #region UI Fields
        private TrafficCostsChannelSectionAdapter adapter;
        private RecyclerView lvSections;
        private TextView tvSimNickname;
        private Button btnStartDate;
        private Button btnEndDate;
        private View cntSimSelector;
        private SwipeRefreshLayout mSwipeRefreshLayout;
        #endregion

        /// <summary>
        /// The SIM and dates are set straight into fields, not fragment arguments, so they exist
        /// only on the instance built here. The SIM is looked up by phone number at creation time.
        /// </summary>
        public static TopUpHistoryFragment NewInstance(string phoneNumber, DateTime startDate, DateTime endDate)
        {
            var myFragment = new TopUpHistoryFragment { selectedSim = UserSimLogic.Instance.GetByPhoneNumber(phoneNumber), startDate = startDate, endDate = endDate };

            return myFragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.TopUpHistoryFragment, container, false);

            this.lvSections      = view.FindViewById<RecyclerView>(Resource.Id.LvData);
            this.tvSimNickname    = view.FindViewById<TextView>(Resource.Id.TvSimNickname);
            this.cntSimSelector   = view.FindViewById(Resource.Id.CntSimSelector);
            this.btnStartDate = view.FindViewById<Button>(Resource.Id.BtnStartDate);
            this.btnEndDate = view.FindViewById<Button>(Resource.Id.BtnEndDate);
            this.mSwipeRefreshLayout = view.FindViewById<SwipeRefreshLayout>(Resource.Id.mSwipeRefreshLayout);

            SetupComponents();

            return view;
        }

        private void SetupComponents()
        {            
            LinearLayoutManager layoutManager = new LinearLayoutManager(this.Activity);
            layoutManager.Orientation = LinearLayoutManager.Vertical;
            lvSections.SetLayoutManager(layoutManager);
            // Starts with an empty array so the list shows nothing until the first fetch returns.
            this.adapter = new TrafficCostsChannelSectionAdapter(this.Activity, new TrafficCostsChannelSection[0],true);
            this.lvSections.SetAdapter(this.adapter);

            tvSimNickname.Text = selectedSim.NickName;

            this.cntSimSelector.Click += (sender, e) =>
            {
                // A refresh happens only when the picked SIM has a different phone number. Picking
                // the current SIM again does nothing.
                Action<UserSim> onSelected = (
                    (obj) =>
                    {
                        if (this.selectedSim.PhoneNumber != obj.PhoneNumber)
                        {
                            this.selectedSim = obj;
                            RefreshDataWithLoader();
                        }
                    });

                SimFastSelectorDialog.NewInstance(this.Activity, Resource.String.Sim_Selector_Title, selectedSim, onSelected).Show(FragmentManager, "SimFastSelectorDialog");
            };

            // Dates are shown as day, full month name and year, with the Capitalize extension
            // applied to the formatted text.
            btnStartDate.Text = startDate.ToString("dd MMMM yyyy").Capitalize();
            btnStartDate.Click += BtnStartDate_Click;
            
            btnEndDate.Text = endDate.ToString("dd MMMM yyyy").Capitalize();
            btnEndDate.Click += BtnEndDate_Click;

            // The SIM selector is hidden when the user has zero or one SIM, since there is nothing
            // to switch to.
            if (UserSimLogic.Instance.Get().Count() <= 1)
            {
                this.cntSimSelector.Visibility = ViewStates.Gone;
            }
            else
            {
                this.cntSimSelector.Visibility = ViewStates.Visible;
            }

            this.mSwipeRefreshLayout.Refresh += (sender, e) =>
            {
                RefreshDataWithLoader();
            };
        }


        private void BtnStartDate_Click(object sender, System.EventArgs e)
        {
            DatePickerDialog.NewInstance(startDate, (date) =>
            {
                // A start date later than the end date is rejected with a toast and the old value
                // kept. An equal date is accepted.
                if (date > this.endDate)
                {
                    Toast.MakeText(this.Activity, Resource.String.TopUpHistory_EndDateExpection, ToastLength.Short).Show();
                    return;
                }

                this.startDate = date;


                btnStartDate.Text = startDate.ToString("dd MMMM yyyy").Capitalize();

                RefreshDataWithLoader();
            }).Show(FragmentManager, "DatePickerDialog");
        }

        private void BtnEndDate_Click(object sender, System.EventArgs e)
        {
            DatePickerDialog.NewInstance(endDate, (date) =>
            {
                // The end date must be no earlier than the start date and no later than now. For
                // example, with start 10 March, picking 5 March fails the first check and a date
                // after now fails the second.
                if (date < this.startDate)
                {
                    Toast.MakeText(this.Activity, Resource.String.TopUpHistory_StartDateExpection, ToastLength.Short).Show();
                    return;
                }

                if (date > DateTime.Now)
                {
                    Toast.MakeText(this.Activity, Resource.String.TopUpHistory_FutureDateExpection, ToastLength.Short).Show();
                    return;
                }

                this.endDate = date;

                btnEndDate.Text = endDate.ToString("dd MMMM yyyy").Capitalize();

                RefreshDataWithLoader();
            }).Show(FragmentManager, "DatePickerDialog");
        }

        private void RefreshDataWithLoader()
        {
            // The spinner is switched on through the UI thread, and the fetch runs on the thread
            // pool so the caller is not blocked.
            this.Activity.RunOnUiThread(() =>
            {
                this.mSwipeRefreshLayout.Refreshing = true;
            });

            Task.Run(async () =>
            {
                await RefreshData();
            });
        }

        private async Task RefreshData()
        {
            // Uses the SIM and dates current at the time of the call, so a change made just before
            // this reaches the request.
            var request = GetRechargesHistory.Request.Create(this.selectedSim.PhoneNumber,this.startDate,this.endDate);
            try
            {
                var response = await RenlaRiaServices.GetRechargesHistory(request);
                // The response list is kept in sections before the UI update. RefreshUi skips the
                // adapter when the list is null.
                this.sections = response.List;
                RefreshUi(this.sections);
            }
            catch (System.Exception e)
            {
                // Errors are reported on the UI thread because this code runs on a background
                // task.
                this.Activity.RunOnUiThread(() =>
                {
                    ExceptionProvider.Instance.ProcessServerExpection(e, true);
                });
            }
            finally
            {
                // Runs on success and failure alike, so the spinner never stays on after a fetch.
                this.Activity.RunOnUiThread(() =>
                {
                    this.mSwipeRefreshLayout.Refreshing = false;
                });
            }
        }
        
        private void RefreshUi(TrafficCostsChannelSection[] newSections)
        {
            this.Activity.RunOnUiThread(() =>
            {
                // Falls back to DefaultNumber for the label when no SIM is selected.
                tvSimNickname.Text = selectedSim != null ?selectedSim.NickName : this.DefaultNumber;
                if (newSections != null)
                {
                    this.adapter.SetItems(newSections);
                    // NotifyDataSetChanged redraws the whole list after the adapter's items are
                    // replaced.
                    this.adapter.NotifyDataSetChanged();
                }

            });
        }

        public override void OnStart()
        {
            base.OnStart();

            // Reloads each time the fragment starts, including when it returns to the foreground,
            // so the data reflects the current SIM and dates.
            this.RefreshDataWithLoader();
        }
    }
}
