/*
 * Hosts the automatic top-up settings and picks its child view each time the fragment resumes. If
 * any automatic configuration is stored, a detail fragment is shown, otherwise a pre-configuration
 * fragment of the automatic type. Each evaluation gets a new CancellationTokenSource, and any
 * earlier one is cancelled first. A cancelled token skips the fragment swap but still hides the
 * loader and shows the container. The detail fragment receives a callback that runs the same
 * evaluation again, so it can switch the view when its configurations change.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Exceptions;
using System;
using System.Linq;
using System.Threading;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments {
    public class TopUpSettingsAutomaticFragment : BaseRenlaRiaFragment, ITopUpFragment {
        public static TopUpSettingsAutomaticFragment NewInstance() {
            return new TopUpSettingsAutomaticFragment();
        }

        public override void OnCreate(Bundle savedInstanceState) {
            if (savedInstanceState != null) {
                // Clearing the bundle means base.OnCreate receives no saved state to restore.
                savedInstanceState = null;
            }

            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            var view = inflater.Inflate(Resource.Layout.fragment_top_up_automatic_settings, container, false);

            mLoader = view.FindViewById<LinearLayout>(Resource.Id.mLoader);
            mLoader.SetBackgroundResource(Resource.Color.white_rec_background);
            mFragmentContainer = view.FindViewById<FrameLayout>(Resource.Id.mAutomaticFragmentContainer);

            return view;
        }

        /// <summary>
        /// Runs synchronously on the caller's thread, and the token is checked only once, just
        /// before the transaction is committed.
        /// </summary>
        private void EvaluateViewFragment(CancellationToken token) {
            var configs = RechargeAutomaticConfigLogic.Instance.Get();

            try {
                Fragment fragment;

                if (configs.Count() > 0) {
                    fragment = TopUpSettingsAutomaticDetailFragment.NewInstance(Activity, () => {
                        ctsEvaluateView?.Cancel();
                        ctsEvaluateView = new CancellationTokenSource();
                        EvaluateViewFragment(ctsEvaluateView.Token);
                    });
                } else {
                    fragment = TopUpPreConfigurationFragment.NewInstance(TopUpPreConfigType.Automatic, Resource.String.IncludedConfigurationSubTitleAutomatic);
                }

                token.ThrowIfCancellationRequested();

                ChildFragmentManager.BeginTransaction().Replace(Resource.Id.mAutomaticFragmentContainer, fragment).Commit();
            } catch (OperationCanceledException) {
            } catch (Exception ex) {
                Activity.RunOnUiThread(() => {
                    ExceptionProvider.Instance.ProcessServerExpection(ex);
                });
            } finally {
                Activity.RunOnUiThread(() => {
                    mFragmentContainer.Visibility = ViewStates.Visible;
                    mLoader.Visibility = ViewStates.Gone;
                });

                // The source is cleared after each run, so the next caller always creates a fresh
                // one.
                ctsEvaluateView = null;
            }
        }

        public override void OnResume() {
            base.OnResume();

            ctsEvaluateView?.Cancel();
            ctsEvaluateView = new CancellationTokenSource();
            EvaluateViewFragment(ctsEvaluateView.Token);
        }

        public void CallbackFromPhonebook(string number) {
        }

        /// <summary>
        /// Cancels the token source only while one is still held, which happens only if an
        /// evaluation has not reached its finally block.
        /// </summary>
        public override void OnDestroy() {
            base.OnDestroy();

            if (ctsEvaluateView != null) {
                if (ctsEvaluateView != null) {
                    ctsEvaluateView.Cancel();
                }
            }
        }

        /// <summary>
        /// Reports the automatic recharge type through ITopUpFragment.
        /// </summary>
        public RechargeType RechargeType => RechargeType.Automatic;

        private CancellationTokenSource ctsEvaluateView;

        private LinearLayout mLoader;
        private FrameLayout mFragmentContainer;
    }
}
