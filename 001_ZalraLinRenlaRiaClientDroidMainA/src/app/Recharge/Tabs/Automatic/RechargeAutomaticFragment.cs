/*
 * Shows the automatic-recharge tab. It syncs the recharge configuration, then swaps one child
 * fragment into the container: a detail view when saved automatic configurations and at least one
 * credit card exist, otherwise a pre-configuration prompt. Each evaluation run owns the
 * CancellationTokenSource held in _ctsEvaluateView. Starting a new run cancels the previous one,
 * so an older run that has not yet reached its commit skips it. Runs start from OnCreateView, from
 * OnResume when the dashboard position is 1, and from the detail fragment's cancel action, and
 * OnDestroy cancels any pending run.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Dashboard;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies.Dtos;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Tabs.Automatic
{
    public class RechargeAutomaticFragment : BaseRenlaRiaFragment
    {
        /// <summary>
        /// Source for the evaluation run in flight; each HandleCancellationToken call replaces it,
        /// and a run's finally block sets it back to null.
        /// </summary>
        private CancellationTokenSource _ctsEvaluateView;
        private LinearLayout mLoader;
        private FrameLayout mFragmentContainer;

        public RechargeTypeEnum RechargeType => RechargeTypeEnum.Automatic;

        public static RechargeAutomaticFragment NewInstance()
        {
            var fragment = new RechargeAutomaticFragment();
            return fragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.rechargeautomaticlayout, container, false);
            this.mLoader = view.FindViewById<LinearLayout>(Resource.Id.tabLoaderLinLayout);
            this.mLoader.SetBackgroundResource(Resource.Drawable.tab_loader_background);
            this.mFragmentContainer = view.FindViewById<FrameLayout>(Resource.Id.rechargeAutomaticFragmentContainer);
            // Starts the first evaluation; when that run finishes, its finally block later shows
            // the container and hides the loader.
            HandleCancellationToken();
            return view;
        }

        private async Task EvaluateViewFragmentAsync(CancellationToken token)
        {
            // Syncing first makes Get and ListCreditCards below read refreshed local data; sync
            // errors are swallowed inside, so evaluation continues with whatever local data
            // exists.
            await GetRechargeAutomaticLogic();
            var automaticConfigurations = RechargeAutomaticConfigLogic.Instance.Get();
            var creditCards = RechargeAutomaticConfigLogic.Instance.ListCreditCards;
            BaseRenlaRiaFragment fragment;
            // All three checks must pass; for example, one configuration with zero credit cards
            // still falls through to the pre-configuration screen.
            if (automaticConfigurations != null && automaticConfigurations.Any() && creditCards.Any())
            {
                // The cancel action re-runs the whole evaluation, letting the detail view send the
                // tab back through this same selection.
                fragment = RechargeAutomaticDetailFragment.NewInstance(
                           Activity,
                           cancelAction: () => HandleCancellationToken(),
                           automaticConfigurations);
            }
            else
            {
                fragment = RechargeAutomaticPreConfigurationFragment.NewInstance(RechargePreConfigTypeEnum.Automatic, Resource.String.rechargeSettingNoConfiguration);
            }

            try
            {
                // Checked only after the sync, just before committing; a run cancelled by a newer
                // call or by OnDestroy drops its fragment instead of replacing the container.
                token.ThrowIfCancellationRequested();
                var transaction = this.ChildFragmentManager.BeginTransaction();
                transaction.Replace(Resource.Id.rechargeAutomaticFragmentContainer, fragment);
                transaction.Commit();
            }
            catch (OperationCanceledException)
            {
                //ignore eccezioni di questo tipo
            }
            catch (Exception ex)
            {
                // Errors other than cancellation are reported on the UI thread.
                Activity.RunOnUiThread(() =>
                {
                    ExceptionProvider.Instance.ProcessServerExpection(ex, null, true);
                });
            }
            finally
            {
                // Runs whether the commit succeeded, was cancelled or failed, so the loader is
                // hidden in each of these cases.
                Activity.RunOnUiThread(() =>
                {
                    mFragmentContainer.Visibility = ViewStates.Visible;
                    mLoader.Visibility = ViewStates.Gone;
                });
                _ctsEvaluateView = null;
            }
        }

        private void HandleCancellationToken()
        {
            // Cancels the previous run before a new one starts; on the first call there is none,
            // hence the null check.
            _ctsEvaluateView?.Cancel();

            _ctsEvaluateView = new CancellationTokenSource();
            
            // Not awaited, so the caller returns once the run reaches its first pending await.
            EvaluateViewFragmentAsync(_ctsEvaluateView.Token);
        }

        private async Task GetRechargeAutomaticLogic()
        {
            // Show and hide use the same tag, and the hide call sits in finally so it pairs with
            // this one even when the sync throws.
            Utility.ShowLoader(true, this.RequireActivity(), "", "GetRechargeAutomaticLogic");
            try
            {
                await RechargeAutomaticConfigLogic.Instance.SyncLocalDataAndUpdate();
            }
            catch (Exception)
            {
            }
            finally
            {
                Utility.ShowLoader(false, this.RequireActivity(), "", "GetRechargeAutomaticLogic");
            }
        }

        public override void OnResume()
        {
            base.OnResume();

            // Re-evaluates on resume only when the dashboard's currentPosition equals 1.
            if (RechargeDashboardFragment.currentPosition == 1)
            {
                HandleCancellationToken();
            }
        }

        public override void OnPause()
        {
            base.OnPause();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Cancels a pending run so it does not commit a transaction into this fragment's child
            // manager after destroy.
            _ctsEvaluateView?.Cancel();
        }
    }
}
