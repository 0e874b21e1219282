/*
 * Shows the recharge history of one SIM over a date range, as a list of sections. NewInstance
 * looks up the SIM by phone number and stores the start and end dates. OnCreateView binds the
 * views, and SetupComponents wires the list, the SIM picker, both date buttons and
 * pull-to-refresh. OnStart and every accepted change of SIM or date call RefreshDataWithLoader. It
 * shows the spinner and runs RefreshData off the UI thread. RefreshData sends the request, stores
 * the sections, and hands them to RefreshUi, which updates the adapter on the UI thread. Errors go
 * to ExceptionProvider, and the spinner is always cleared.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers;
using ZalraLin.RenlaRia.Common;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges;
using ZalraLin.RenlaRia.Common.Utils.Extensions;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Others.History
{
    public class RechargeHistoryFragment : BaseRenlaRiaFragment
    {
        /// <summary>
        /// Source of the phone number for each request and of the nickname shown. Most uses here
        /// dereference it, so it is expected to be non-null once NewInstance resolves it.
        /// </summary>
        UserSim selectedSim = null;

        // Basic Variables
        DateTime startDate;
        /// <summary>
        /// Together with startDate, it bounds the history request. The date handlers keep start no
        /// later than end, and end no later than now.
        /// </summary>
        DateTime endDate;
        
        // Servers Response
        Common.Proxies.Dtos.Shared.TrafficCostsChannelSection[] sections;

        /// <summary>
        /// Starts with an empty array and is refilled whenever the server returns a non-null list.
        /// </summary>
        TrafficCostsChannelSectionAdapter adapter;

        // UI Elements
        RecyclerView lvSections;
        TextView tvSimNickname;
        Button btnStartDate;
        Button btnEndDate;

        View cntSimSelector;

        // Barra superiore per il refresh
        SwipeRefreshLayout mSwipeRefreshLayout;

        // App Lifecycle
        public static RechargeHistoryFragment NewInstance(string phoneNumber, DateTime startDate, DateTime endDate)
        {
            var fragment = new RechargeHistoryFragment()
            {
                selectedSim = UserSimLogic.Instance.GetByPhoneNumber(phoneNumber),
                startDate = startDate,
                endDate = endDate,
            };
            return fragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View rootView = inflater.Inflate(Resource.Layout.layout_recharge_history, container, false);

            lvSections = rootView.FindViewById<RecyclerView>(Resource.Id.lvSections);
            tvSimNickname = rootView.FindViewById<TextView>(Resource.Id.tvSimNickname);
            cntSimSelector = rootView.FindViewById<View>(Resource.Id.cntSimSelector);
            btnStartDate = rootView.FindViewById<Button>(Resource.Id.btnStartDate);
            btnEndDate = rootView.FindViewById<Button>(Resource.Id.btnEndDate);
            mSwipeRefreshLayout = rootView.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeRefreshLayout);

            SetupComponents();

            return rootView;
        }

        /// <summary>
        /// Must run after the views are bound in OnCreateView, since every step uses them.
        /// </summary>
        void SetupComponents()
        {
            // Configuro la lista
            LinearLayoutManager layoutManager = new LinearLayoutManager(Activity);
            layoutManager.Orientation = LinearLayoutManager.Vertical;
            lvSections.SetLayoutManager(layoutManager);
            adapter = new TrafficCostsChannelSectionAdapter(Activity, new Common.Proxies.Dtos.Shared.TrafficCostsChannelSection[] { }, true);
            lvSections.SetAdapter(adapter);

            // Reads NickName directly, so a SIM that was not found makes this throw.
            tvSimNickname.Text = selectedSim.NickName;

            cntSimSelector.Click += (sender, e) =>
            {
                SimFastSelectorDialog.NewInstance(Activity, Resource.String.changeSimDialogTitle, selectedSim, (obj) =>
                {
                    // Compares phone numbers so that picking the SIM already shown does not start
                    // a reload. Only a different SIM triggers one.
                    if (selectedSim?.PhoneNumber != obj?.PhoneNumber)
                    {
                        selectedSim = obj;
                        RefreshDataWithLoader();
                    }
                }).Show(FragmentManager, "SimFastSelectorDialog");
            };

            btnStartDate.Text = startDate.ToString("dd MMMM yyyy").Capitalize();
            btnStartDate.Click += BtnStartDate_Click;
            btnEndDate.Text = endDate.ToString("dd MMMM yyyy").Capitalize();
            btnEndDate.Click += BtnEndDate_Click;

            // Il selettore viene visualizzato solo nel caso in cui ho più di una sim.
            var sims = UserSimLogic.Instance.Get();
            // 0 or 1 SIM hides the selector. If Get returns null, the lifted comparison null <= 1
            // is false, so the selector stays visible.
            if (sims?.Count() <= 1)
                cntSimSelector.Visibility = ViewStates.Gone;
            else
                cntSimSelector.Visibility = ViewStates.Visible;

            // Pull-to-refresh runs the same reload as the other triggers, so the spinner and error
            // handling are shared.
            mSwipeRefreshLayout.Refresh += (sender, e) =>
            {
                RefreshDataWithLoader();
            };
        }
        
        void BtnStartDate_Click(object sender, EventArgs e)
        {
            DatePickerDialog.NewInstance(startDate, (date) =>
            {
                // A start after the current end is refused with a toast. The range and the list
                // are left unchanged.
                if (date > endDate)
                {
                    ToastHandler.ShowToast(Resource.String.toongade_datepickdialog);
                    return;
                }

                startDate = date;
                btnStartDate.Text = startDate.ToString("dd MMMM yyyy").Capitalize();
                RefreshDataWithLoader();
            }).Show(FragmentManager, "DatePickerDialog");
        }

        void BtnEndDate_Click(object sender, EventArgs e)
        {
            DatePickerDialog.NewInstance(endDate, (date) =>
            {
                // The end date is checked against both bounds: not before the start, and not after
                // the current moment. Either failure shows its own toast and changes nothing.
                if (date < startDate)
                {
                    ToastHandler.ShowToast(Resource.String.toogearly_datepickdialog);
                    return;
                }

                if (date > DateTime.Now)
                {
                    ToastHandler.ShowToast(Resource.String.toooinfuture_datepickdialog);
                    return;
                }

                endDate = date;
                btnEndDate.Text = endDate.ToString("dd MMMM yyyy").Capitalize();
                RefreshDataWithLoader();
            }).Show(FragmentManager, "DatePickerDialog");
        }

        private void RefreshDataWithLoader()
        {
            // The spinner is turned on before the background work starts, so it shows during the
            // whole request.
            Activity.RunOnUiThread(() =>
            {
                mSwipeRefreshLayout.Refreshing = true;
            });

            // The task is not awaited, so the caller returns at once. RefreshData catches its own
            // errors, so no exception escapes from this task.
            Task.Run(async () =>
            {
                await RefreshData();
            });
        }

        private async Task RefreshData()
        {
            try
            {
                // If selectedSim is null, this throws a NullReferenceException. The catch block
                // below sends it to ExceptionProvider like a server error.
                var request = GetRechargesHistory.Request.Create(selectedSim.PhoneNumber, startDate, endDate);
                var response = await RenlaRiaServices.GetRechargesHistory(request);
                // A null response gives null sections. RefreshUi then leaves the current list in
                // place rather than clearing it.
                sections = response?.List;
                RefreshUi(sections);
            }
            catch (Exception error)
            {
                Activity.RunOnUiThread(() => 
                { 
                    ExceptionProvider.Instance.ProcessServerExpection(error);
                });
            }
            finally
            {
                // Runs on success and on failure, so the spinner is always cleared once the
                // request ends.
                Activity.RunOnUiThread(() =>
                {
                    mSwipeRefreshLayout.Refreshing = false;
                });
            }
        }

        private void RefreshUi(Common.Proxies.Dtos.Shared.TrafficCostsChannelSection[] newSections)
        {
            Activity.RunOnUiThread(() =>
            {
                // DefaultNumber is used as the label when no SIM is selected.
                tvSimNickname.Text = (selectedSim != null) ? selectedSim.NickName : DefaultNumber;

                if (newSections != null)
                {
                    adapter.SetItems(newSections);
                    adapter.NotifyDataSetChanged();
                }
            });
        }

        public override void OnStart()
        {
            base.OnStart();
            // Reloads every time the fragment starts. OnCreateView has already bound the views by
            // then, which the refresh needs.
            RefreshDataWithLoader();
        }
    }
}
