/*
 * Decides whether to ask the platform in-app review handler to show the review prompt after a
 * recharge, promotion or login outcome. A failed outcome only raises an in-memory counter for
 * recharge or promotion, and the next success for that caller consumes the counter instead of
 * prompting. Login successes are counted in preferences and prompt once, on the third; a stored
 * flag then blocks further prompts until ClearReviewPreferences resets it. The singleton is also
 * passed as an alert closer, so tapping such an alert's button counts as a promotion success.
 */
using System;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Common.Managers
{
    public class InAppReviewManager : AlertHandlerCloserDelegate
    {
        private static readonly Lazy<InAppReviewManager> instance = new Lazy<InAppReviewManager>(() => new InAppReviewManager());
        public static InAppReviewManager Instance => instance.Value;
        private IInAppReviewHandler inAppReviewHandler;
        private IPreferencesHandler preferencesHandler;
        private const string TAG = "InAppReviewManager";

        /// <summary>
        /// These failure counters live only in memory on the singleton and start again at zero in
        /// each new process.
        /// </summary>
        public int rechargeFailedAttempCounter = 0;
        public int promotionFailedAttempCounter = 0;

        public InAppReviewManager() {
            inAppReviewHandler = InterfacesResolver.Resolve<IInAppReviewHandler>();
            preferencesHandler = InterfacesResolver.Resolve<IPreferencesHandler>();
        }

        public void ShouldShowReview(InAppReviewCaller caller, InAppReviewResult result)
        {
            bool shouldShowDialog = false;
            // KO handling returns early, so a failure never shows the prompt.
            if (result == InAppReviewResult.KO)
            {
                HandleKO(caller);
                return;
            }
            switch (caller)
            {
                case InAppReviewCaller.RECHARGE:
                    shouldShowDialog = HandleFromRechange();
                    break;
                case InAppReviewCaller.PROMOTION:
                    shouldShowDialog = HandleFromPromotion();
                    break;
                case InAppReviewCaller.LOGIN:
                    shouldShowDialog = HandleFromLogin();
                    break;
                case InAppReviewCaller.TEST:
                    // Always prompts and skips every counter.
                    shouldShowDialog = true;
                    break;
            }

            if (shouldShowDialog)
            {
                inAppReviewHandler.RequestShowInAppReview();
            }
        }

        private async System.Threading.Tasks.Task RequestCustomInAppReview(InAppReviewCaller caller)
        {
            if (caller == InAppReviewCaller.PROMOTION || caller == InAppReviewCaller.RECHARGE)
            {
                // Promotion and recharge callers wait two seconds before the custom prompt is
                // requested; other callers request it at once.
                await System.Threading.Tasks.Task.Delay(2000);
            }

            inAppReviewHandler.RequestShowInAppReviewCustom();
        }

        private bool HandleFromRechange()
        {

            // Example: KO, KO, OK leaves the counter at 2, so the OK resets it and returns false;
            // a following OK with the counter at 0 returns true.
            if (rechargeFailedAttempCounter > 0) {

                rechargeFailedAttempCounter = 0;

                return false;
            }

            return true;
        }

        private bool HandleFromPromotion()
        {
            
            if (promotionFailedAttempCounter > 0) {

                promotionFailedAttempCounter = 0;

                return false;
            }

            return true;
        }

        private bool HandleFromLogin()
        {
            var wasReviewShown = preferencesHandler.GetBoolean("WAS_REVIEW_SHOWN", false);
            if (!wasReviewShown) { 
                var successfulCounter = preferencesHandler.GetInt("SUCCESSFUL_COUNTER", 0);
                preferencesHandler.Set("SUCCESSFUL_COUNTER", successfulCounter + 1);
                // Example: a stored 2 becomes 3, the read-back equals 3, the flag is set and the
                // counter reset, so the prompt is shown; a stored 0 becomes 1 and nothing is
                // shown.
                if (preferencesHandler.GetInt("SUCCESSFUL_COUNTER", 0) == 3)
                {
                    ResetInAppReviewPreferences();
                    return true;
                }
            }

            return false;
        }

        private void ResetInAppReviewPreferences()
        {
            preferencesHandler.Set("WAS_REVIEW_SHOWN", true);
            preferencesHandler.Set("SUCCESSFUL_COUNTER", 0);
        }

        public void ClearReviewPreferences()
        {
            preferencesHandler.Clear("last_login");
            // Clears the shown flag so the login count can start again; the counter value itself
            // is left as it is.
            preferencesHandler.Set("WAS_REVIEW_SHOWN", false);
        }

        void AlertHandlerCloserDelegate.ButtonTapped()
        {
            // Tapping the alert button counts as a successful promotion.
            ShouldShowReview(InAppReviewCaller.PROMOTION, InAppReviewResult.OK);
        }

        public void HandleKO(InAppReviewCaller caller)
        {
            // Only promotion and recharge keep failure counts; other callers are ignored here.
            switch(caller){
                case InAppReviewCaller.PROMOTION:
                    promotionFailedAttempCounter++;
                break;
            case InAppReviewCaller.RECHARGE:
                rechargeFailedAttempCounter++;
                break;
            }
        }
    }
}
