/*
 * Chooses what the fast recharge tab shows each time it resumes. With at least one saved fast
 * configuration it hosts TopUpFastDetailFragment, given the host activity and those
 * configurations; otherwise it hosts a TopUpPreConfigurationFragment that leads to setting one up.
 * OnResume cancels any earlier evaluation, creates a new CancellationTokenSource and evaluates
 * synchronously. The finally block reveals the container, hides the loader and clears the source,
 * which OnDestroy cancels if it is still set.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Enumerators;
using System.Linq;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Models;
using System.Threading;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    public class TopUpFastFragment : BaseRenlaRiaFragment, ITopUpFragment
    {
        public static new TopUpFastFragment NewInstance()
        {
            var fragment = new TopUpFastFragment();
            return fragment;
        }

        public RechargeTypeEnum RechargeType => RechargeTypeEnum.Fast;

        private CancellationTokenSource ctsEvaluateView;
        private LinearLayout mLoader;
        private FrameLayout mFragmentContainer;


        public override void OnCreate(Bundle savedInstanceState)
        {
            // The saved state is dropped before base.OnCreate, so no earlier child is restored and
            // OnResume picks one anew.
            if (savedInstanceState != null)
            {
                savedInstanceState = null;
            }

            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_top_up_fast, container, false);

            mLoader = view.FindViewById<LinearLayout>(Resource.Id.llPermanenceLoading);
            mFragmentContainer = view.FindViewById<FrameLayout>(Resource.Id.flTopUpFastContainer);

            return view;
        }

        private void EvaluateViewFragment(CancellationToken token)
        {
            var rechargeFastConfigs = RechargeFastConfigLogic.Instance.Get();

            try
            {
                BaseRenlaRiaFragment fragment;

                if (rechargeFastConfigs.Count() > 0)
                {
                    // The cast requires a BaseUserActivity host. The same configurations are
                    // handed on, and the detail fragment takes the first as its default.
                    fragment = TopUpFastDetailFragment.NewInstance((BaseUserActivity)Activity, rechargeFastConfigs);
                }
                else
                {

                    fragment = TopUpPreConfigurationFragment.NewInstance(TopUpPreConfigType.Fast, Resource.String.fragment_top_up_fast_config_sim_group_description);
                }

                // A cancelled evaluation stops here, before any transaction, and still reaches the
                // finally block.
                token.ThrowIfCancellationRequested();

                // Replace swaps the child on each resume instead of stacking fragments.
                ChildFragmentManager.BeginTransaction().Replace(Resource.Id.flTopUpFastContainer, fragment)
                    .Commit();
            }
            catch (OperationCanceledException) { }
            catch (Exception ex)
            {
                // Failures other than cancellation are reported on the UI thread.
                Activity.RunOnUiThread(() =>
                {
                    ExceptionProvider.Instance.ProcessServerExpection(ex, null, true);
                });
            }
            finally
            {
                // Runs after success, cancellation and failure alike, so the loader cannot stay
                // over the container.
                Activity.RunOnUiThread(() =>
                {
                    mFragmentContainer.Visibility = ViewStates.Visible;
                    mLoader.Visibility = ViewStates.Gone;
                });

                // Clearing the source turns the next OnResume's Cancel into a no-op.
                ctsEvaluateView = null;
            }
        }

        public void CallbackFromPhonebook(string number)
        {
        }

        public override void OnResume()
        {
            base.OnResume();

            // Cancels any evaluation still tied to the previous source before starting a new one.
            ctsEvaluateView?.Cancel();
            ctsEvaluateView = new CancellationTokenSource();

            EvaluateViewFragment(ctsEvaluateView.Token);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            // Cancels a source that has not yet been cleared.
            if (ctsEvaluateView != null && ctsEvaluateView != null)
            {
                ctsEvaluateView.Cancel();
            }
        }
    }
}
