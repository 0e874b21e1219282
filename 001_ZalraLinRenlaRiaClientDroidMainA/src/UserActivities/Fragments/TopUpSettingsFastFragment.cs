/*
 * Hosts the fast top-up settings and picks its child view on each resume. If any fast
 * configuration is stored, a fast detail fragment is shown, otherwise a pre-configuration fragment
 * of the fast type. Every evaluation cancels the previous CancellationTokenSource and creates a
 * new one. A cancelled token skips the swap, but the loader is still hidden and the container
 * shown. Unlike the automatic tab, saved state is passed to the base class unchanged.
 */
using Android.OS;
using AndroidX.Fragment.App;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Exceptions;
using System;
using System.Linq;
using System.Threading;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments {
    public class TopUpSettingsFastFragment : BaseRenlaRiaFragment, ITopUpFragment {
        public static TopUpSettingsFastFragment NewInstance() {
            return new TopUpSettingsFastFragment();
        }

        public override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            var view = inflater.Inflate(Resource.Layout.fragment_top_up_settings, container, false);

            mLoader = view.FindViewById<LinearLayout>(Resource.Id.mLoader);
            mFragmentContainer = view.FindViewById<FrameLayout>(Resource.Id.mFragmentContainer);

            return view;
        }

        /// <summary>
        /// The detail fragment gets a callback that repeats this evaluation, so the view can switch
        /// to pre-configuration once no fast configurations remain.
        /// </summary>
        private void EvaluateViewFragment(CancellationToken token) {
            var configs = RechargeFastConfigLogic.Instance.Get();

            try {
                BaseRenlaRiaFragment fragment;

                if (configs.Count() > 0) {
                    fragment = TopUpSettingsFastDetailFragment.NewInstance(Activity, () => {
                        ctsEvaluateView?.Cancel();
                        ctsEvaluateView = new CancellationTokenSource();
                        EvaluateViewFragment(ctsEvaluateView.Token);
                    });
                } else {
                    fragment = TopUpPreConfigurationFragment.NewInstance(TopUpPreConfigType.Fast, Resource.String.IncludedConfigurationSubTitleFast);
                }

                // Cancellation is checked only here, so a cancelled run leaves the current child
                // fragment in place.
                token.ThrowIfCancellationRequested();

                ChildFragmentManager.BeginTransaction().Replace(Resource.Id.mFragmentContainer, fragment).Commit();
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

                // Cleared after each run, so OnDestroy cancels only a source whose run is still in
                // progress.
                ctsEvaluateView = null;
            }
        }

        public override void OnResume() {
            base.OnResume();

            // Each resume re-reads the stored configurations, so changes made on other screens
            // show up on return.
            ctsEvaluateView?.Cancel();
            ctsEvaluateView = new CancellationTokenSource();
            EvaluateViewFragment(ctsEvaluateView.Token);
        }

        public override void OnDestroy() {
            base.OnDestroy();

            if (ctsEvaluateView != null) {
                if (ctsEvaluateView != null) {
                    ctsEvaluateView.Cancel();
                }
            }
        }

        public void CallbackFromPhonebook(string number) {
        }

        /// <summary>
        /// Reports the fast recharge type through ITopUpFragment.
        /// </summary>
        public RechargeTypeEnum RechargeType => RechargeTypeEnum.Fast;

        private CancellationTokenSource ctsEvaluateView;

        private LinearLayout mLoader;
        private FrameLayout mFragmentContainer;
    }
}
