/*
 * Chooses what the automatic recharge tab shows each time it resumes. If at least one automatic
 * configuration is saved, it places TopUpAutomaticDetailFragment in its container; otherwise it
 * places a TopUpPreConfigurationFragment that leads to creating one. The choice runs synchronously
 * in OnResume under a fresh CancellationTokenSource, which a later resume or OnDestroy cancels and
 * the evaluation clears when it ends. The container is shown and the loader hidden whatever the
 * outcome.
 */
using System;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;
using System.Linq;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Exceptions;
using System.Threading;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    public class TopUpAutomaticFragment : BaseRenlaRiaFragment, ITopUpFragment
    {
        public static new TopUpAutomaticFragment NewInstance()
        {
            var fragment = new TopUpAutomaticFragment();
            return fragment;
        }

        public RechargeType RechargeType => RechargeType.Automatic;

        private CancellationTokenSource ctsEvaluateView;
        private LinearLayout mLoader;
        private FrameLayout mFragmentContainer;


        /// <summary>
        /// The saved state is dropped before base.OnCreate, so nothing is restored from an earlier
        /// instance and the child is chosen afresh in OnResume.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            if (savedInstanceState != null)
            {
                savedInstanceState = null;
            }

            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_top_up_automatic, container, false);

            mLoader = view.FindViewById<LinearLayout>(Resource.Id.llPermanenceLoading);
            mLoader.SetBackgroundResource(Resource.Drawable.shape_time_container);

            mFragmentContainer = view.FindViewById<FrameLayout>(Resource.Id.flTopUpAutomaticContainer);

            return view;
        }

        private void EvaluateViewFragment(CancellationToken token)
        {
            var rechargeAutomaticConfigs = RechargeAutomaticConfigLogic.Instance.Get();

            try
            {
                BaseRenlaRiaFragment fragment;

                if(rechargeAutomaticConfigs.Count() > 0)
                {
                    fragment = TopUpAutomaticDetailFragment.NewInstance(Activity);
                }
                else
                {

                    fragment = TopUpPreConfigurationFragment.NewInstance(TopUpPreConfigType.Automatic, Resource.String.fragment_top_up_automatic_config_sim_group_description);
                }

                // Checked after the child is chosen but before the transaction, so a cancelled
                // evaluation commits nothing and still runs the finally block.
                token.ThrowIfCancellationRequested();

                // The child manager keeps the chosen fragment inside this one, and Replace swaps
                // it rather than stacking a new one on each resume.
                ChildFragmentManager.BeginTransaction().Replace(Resource.Id.flTopUpAutomaticContainer, fragment)
                    .Commit();
            }
            catch (OperationCanceledException) { }
            catch (Exception ex)
            {
                // Failures other than cancellation go to the exception provider on the UI thread.
                Activity.RunOnUiThread(() =>
                {
                    ExceptionProvider.Instance.ProcessServerExpection(ex, true);
                });
            }
            finally
            {
                // Runs after success, cancellation and failure alike, so the loader never stays
                // over the container.
                Activity.RunOnUiThread(() =>
                {
                    mFragmentContainer.Visibility = ViewStates.Visible;
                    mLoader.Visibility = ViewStates.Gone;
                });

                // Clearing the source makes the next OnResume's Cancel call a no-op.
                ctsEvaluateView = null;
            }
        }

        public override void OnResume()
        {
            base.OnResume();

            // Cancels any evaluation tied to the previous source before a new one starts.
            ctsEvaluateView?.Cancel();
            ctsEvaluateView = new CancellationTokenSource();

            EvaluateViewFragment(ctsEvaluateView.Token);
        }

        public void CallbackFromPhonebook(string number)
        {
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            // Cancels a source that has not yet been cleared.
            if(ctsEvaluateView != null && ctsEvaluateView != null)
            {
                ctsEvaluateView.Cancel();
            }
        }
    }
}
