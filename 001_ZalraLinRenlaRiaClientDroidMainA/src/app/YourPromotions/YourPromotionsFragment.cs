/*
 * Shows the active promotions of the selected SIM as a vertical list. OnCreateView binds the list
 * to an adapter whose callback posts Refresh back to the UI thread. OnResume and a change of the
 * selected SIM also call Refresh. Refresh records the SIM it asked for in mUserSim and fetches on
 * a worker thread. It applies the answer on the UI thread only if mUserSim still holds that same
 * SIM object. Errors go to the shared exception provider, and the loader is hidden whatever the
 * outcome.
 */
using System;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.YourPromotions
{
    // The active promotions of the selected SIM, reloaded when the fragment comes back (renewal, deactivation, add-ons).
    public class YourPromotionsFragment : MainChildFragment
    {
        private RecyclerView rvPromotions;
        private View vLoader;
        private TextView tvNoPromotions;
        private YourPromotionsAdapter mAdapter;
        private UserSim mUserSim;

        public override int TitleResId => Resource.String.your_promotions_title;

        public static YourPromotionsFragment NewInstance() => new YourPromotionsFragment();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_your_promotions, container, false);
            rvPromotions = view.FindViewById<RecyclerView>(Resource.Id.rv_your_promotions);
            vLoader = view.FindViewById(Resource.Id.ll_loader);
            tvNoPromotions = view.FindViewById<TextView>(Resource.Id.tv_your_promotions_empty);
            // Refresh touches views, so the adapter's callback reaches it through RunOnUiThread.
            // Activity?. drops the reload when the fragment is no longer attached to an activity.
            mAdapter = new YourPromotionsAdapter(Activity, DisplayHelper.GetDisplayWidth(Activity), () => Activity?.RunOnUiThread(Refresh));
            rvPromotions.SetLayoutManager(new LinearLayoutManager(Activity) { Orientation = LinearLayoutManager.Vertical });
            rvPromotions.SetAdapter(mAdapter);
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            Refresh();
        }

        public override void RefreshBySelectedSimChange()
        {
            base.RefreshBySelectedSimChange();
            Refresh();
        }

        private void Refresh()
        {
            // mUserSim marks the latest request, and the local copy travels with this request.
            // Example: select SIM A, then SIM B before A answers. A's reply then finds mUserSim
            // holding B and is discarded.
            mUserSim = SelectedSim;
            var sim = mUserSim;
            vLoader.Visibility = ViewStates.Visible;
            Task.Run(async () =>
            {
                try
                {
                    // With no selected SIM, the default number is queried instead.
                    var response = await RenlaRiaServices.GetActivePromotions(GetActivePromotions.Request.Create(sim?.PhoneNumber ?? DefaultNumber));
                    Activity?.RunOnUiThread(() =>
                    {
                        // Compares object identity, not phone numbers, so a reload of the same SIM
                        // object still passes.
                        if (!ReferenceEquals(sim, mUserSim))
                            return;
                        // When no SIM was selected, the adapter receives the UserSim found by the
                        // default number.
                        mAdapter.SetData(response.List, sim ?? UserSimLogic.Instance.GetByPhoneNumber(DefaultNumber));
                        mAdapter.NotifyDataSetChanged();
                        // The empty-state text shows exactly when the adapter ends up with zero
                        // items.
                        tvNoPromotions.Visibility = mAdapter.ItemCount == 0 ? ViewStates.Visible : ViewStates.Gone;
                    });
                }
                catch (Exception ex)
                {
                    // Any failure, including no connection or a backend error envelope, is handed
                    // to the shared handler on the UI thread.
                    Activity?.RunOnUiThread(() => ExceptionProvider.Instance.ProcessServerExpection(ex));
                }
                finally
                {
                    // Runs after success, failure or a discarded stale reply. An older request
                    // finishing late can therefore hide the loader while a newer one is still
                    // running.
                    Activity?.RunOnUiThread(() => vLoader.Visibility = ViewStates.Gone);
                }
            });
        }
    }
}
