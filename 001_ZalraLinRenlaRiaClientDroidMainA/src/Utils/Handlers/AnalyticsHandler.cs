/*
 * Implements IAnalyticsHandler by sending every method to the private Log, which packs up to three
 * strings into a Bundle and passes them with an event name to
 * AnalyticsHandlerManager.GetInstance.LogEvent. The event name is never passed by hand:
 * CallerMemberName makes the compiler fill in the calling method's name. Arguments map by position
 * to value1, value2 and value3, and enum arguments are sent as their ToString text.
 */
using System.Runtime.CompilerServices;
using Android.OS;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Handlers;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers
{
    // Each call is logged as an analytics event named after it, with its arguments as parameters.
    public class AnalyticsHandler : IAnalyticsHandler
    {
        /// <summary>
        /// Called with one argument, RechargeSize defaults to null and value2 is stored as null.
        /// </summary>
        public void LogRechargeExecution(string RechargeType, string RechargeSize = null) => Log(RechargeType, RechargeSize);
        public void LogPromotionActivation(string promotionId, string promotionName) => Log(promotionId, promotionName);
        /// <summary>
        /// The only three-value event: promotionId becomes value1, promotionName value2 and
        /// deactivationMode value3.
        /// </summary>
        public void LogPromotionDeactivation(string promotionId, string promotionName, string deactivationMode) => Log(promotionId, promotionName, deactivationMode);
        public void LogAddonActivation(string addonId, string channelType) => Log(addonId, channelType);
        public void LogAddonDeactivation(string promotionId, string channelType) => Log(promotionId, channelType);
        public void LogUserRegistration(string method) => Log(method);
        /// <summary>
        /// Parameterless methods put null in all three values, so only the event name tells these
        /// events apart.
        /// </summary>
        public void LogUserLogin() => Log();
        public void RicOnlineStep1() => Log();
        public void RicOnlineStep2() => Log();
        public void RicPinStep1() => Log();
        public void RicPinStep2() => Log();
        public void RicFacStep1() => Log();
        public void RicFacStep2() => Log();
        public void AttPromoMenu() => Log();
        public void AttPromoHome() => Log();
        public void AttPromo(string promotionId) => Log(promotionId);
        public void AttPromoConferma(string promotionId) => Log(promotionId);
        public void AttAddOn() => Log();
        public void AttAddOn1() => Log();
        public void AttAddOn2() => Log();
        /// <summary>
        /// Both AttAddOnFine overloads log the same event name, because CallerMemberName gives the
        /// method name without its parameters; they differ only in whether value1 holds the
        /// promotion id.
        /// </summary>
        public void AttAddOnFine(string promotionId) => Log(promotionId);
        public void AttAddOnFine() => Log();
        /// <summary>
        /// Enum ToString gives the member's name, or its number if the value has no named member.
        /// </summary>
        public void RegStep2(RegistrationTypeEnum registrationType) => Log(registrationType.ToString());
        public void RegStandardStep1() => Log();
        public void RegStandardStep3() => Log();
        public void RegStandardStep4() => Log();
        public void RegStandardStep5() => Log();
        public void RegStandardStep6() => Log();
        public void RegFBStep1() => Log();
        public void RegFBStep3() => Log();
        public void RegStep4(SocialTypeEnum socialType) => Log(socialType.ToString());
        public void RegTWStep1() => Log();
        public void RegTWStep3() => Log();
        public void RegGoogleStep1() => Log();
        public void RegGoogleStep3() => Log();
        public void RegStep5(SocialTypeEnum socialType) => Log(socialType.ToString());
        public void LogStep3(RegistrationTypeEnum registrationType) => Log(registrationType.ToString());
        public void LogFBStep1() => Log();
        public void LogFBStep2() => Log();
        public void LogFBStep4() => Log();
        public void LogTWStep1() => Log();
        public void LogTWStep2() => Log();
        public void LogTWStep4() => Log();
        public void LogGoogleStep1() => Log();
        public void LogGoogleStep2() => Log();
        public void LogGoogleStep4() => Log();
        public void LogStep5(SocialTypeEnum socialType) => Log(socialType.ToString());
        public void LogStep6(SocialTypeEnum socialType) => Log(socialType.ToString());
        public void RecCredStep1() => Log();
        public void RecCredStep2() => Log();
        public void RecCredStandardStep3() => Log();
        public void RecCredSocialStep3() => Log();

        /// <summary>
        /// Callers must leave eventName out, because passing any value would replace the method
        /// name the compiler supplies.
        /// </summary>
        private void Log(string value1 = null, string value2 = null, string value3 = null, [CallerMemberName] string eventName = null)
        {
            var bundle = new Bundle();
            // All three keys are always written, with null when the caller gave fewer values.
            bundle.PutString("value1", value1);
            bundle.PutString("value2", value2);
            bundle.PutString("value3", value3);
            AnalyticsHandlerManager.GetInstance.LogEvent(eventName, bundle);
        }
    }
}
