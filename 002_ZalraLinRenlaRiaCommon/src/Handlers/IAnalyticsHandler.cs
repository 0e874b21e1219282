/*
 * Analytics contract for logging user actions. It covers recharges, promotion and add-on
 * activation and deactivation, registration and login. It also has per-step funnel events for
 * recharge, promotion activation, add-on activation, registration, social login and credential
 * recovery. Most step events take no arguments. Where a step is shared across flows, a
 * RegistrationTypeEnum or SocialTypeEnum parameter selects the variant instead of a separate
 * method.
 */
using ZalraLin.RenlaRia.Common.Enumerators;

namespace ZalraLin.RenlaRia.Common.Handlers
{
    public interface IAnalyticsHandler
    {
        #region General

        /// <summary>
        /// RechargeSize is optional and defaults to null.
        /// </summary>
        void LogRechargeExecution(string RechargeType, string RechargeSize = null);

        #endregion

        #region Promotion

        void LogPromotionActivation(string promotionId, string promotionName);

        /// <summary>
        /// Deactivation also records the deactivation mode.
        /// </summary>
        void LogPromotionDeactivation(string promotionId, string promotionName, string deactivationMode);

        #endregion

        #region Attiva Add On

        void LogAddonActivation(string addonId, string channelType);

        void LogAddonDeactivation(string promotionId, string channelType);

        #endregion
            
        #region Registrazione

        void LogUserRegistration(string method);

        #endregion

        #region Login

        void LogUserLogin();

        #endregion

        #region Ricarica

        #region Online
        /// <summary>
        /// Online recharge has two step events, as do the PIN and total online recharges below.
        /// </summary>
        void RicOnlineStep1();
        void RicOnlineStep2();
        #endregion

        #region PIN
        void RicPinStep1();
        void RicPinStep2();
        #endregion

        #region Totale Online
        void RicFacStep1();
        void RicFacStep2();
        #endregion

        #endregion

        #region Attiva Promozione

        #region Menu

        void AttPromoMenu();

        #endregion

        #region Home

        void AttPromoHome();

        #endregion

        #region Promo card

        void AttPromo(string promotionId);

        #endregion

        #region Conferma

        void AttPromoConferma(string promotionId);

        #endregion

        #endregion

        #region Attiva AddOn

        void AttAddOn();

        void AttAddOn1();

        void AttAddOn2();

        /// <summary>
        /// AttAddOnFine has two overloads, one with a promotion id and one without.
        /// </summary>
        void AttAddOnFine(string promotionId);

        void AttAddOnFine();

        #endregion

        #region Registrazione

        /// <summary>
        /// Registration step 2 takes the registration type instead of having one method per type.
        /// </summary>
        void RegStep2(RegistrationTypeEnum registrationType);

        #region Standard

        void RegStandardStep1();

        void RegStandardStep3();

        void RegStandardStep4();

        void RegStandardStep5();
 
        void RegStandardStep6();
 
        #endregion

        #region Facebook

        void RegFBStep1();

        void RegFBStep3();

        /// <summary>
        /// RegStep4 sits in the Facebook region but takes a SocialTypeEnum, so it can log any
        /// social type.
        /// </summary>
        void RegStep4(SocialTypeEnum socialType);

        #endregion

        #region Twitter

        void RegTWStep1();

        void RegTWStep3();

        #endregion

        #region Google

        void RegGoogleStep1();

        void RegGoogleStep3();

        #endregion

        /// <summary>
        /// Registration step 5 is shared across social types through its parameter.
        /// </summary>
        void RegStep5(SocialTypeEnum socialType);

        #endregion

        #region Step 3 verifica OTP

        /// <summary>
        /// The step 3 OTP verification event takes the registration type.
        /// </summary>
        void LogStep3(RegistrationTypeEnum registrationType);

        #endregion
            
        #region Login social

        void LogFBStep1();

        void LogFBStep2();

        void LogFBStep4();

        void LogTWStep1();

        void LogTWStep2();

        void LogTWStep4();

        void LogGoogleStep1();

        void LogGoogleStep2();

        void LogGoogleStep4();

        #endregion

        #region Per tutti i login

        /// <summary>
        /// Steps 5 and 6 are shared by all logins and keyed by social type.
        /// </summary>
        void LogStep5(SocialTypeEnum socialType);

        void LogStep6(SocialTypeEnum socialType);
        
        #endregion

        #region Recupero credenziali

        void RecCredStep1();

        void RecCredStep2();

        /// <summary>
        /// Credential recovery step 3 splits into a standard variant and a social variant.
        /// </summary>
        void RecCredStandardStep3();

        void RecCredSocialStep3();

        #endregion
    }
}
