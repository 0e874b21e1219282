/*
 * Declares the asynchronous contract that callers use to reach the service operations, grouped
 * into regions for help, home, login, credential retrieval, registration, social linking, lookups,
 * notifications, promotions, purchases, recharges, store, tariff plans, traffic costs, users and
 * widgets. Most members take one nested Request type from the Dtos namespace and return a Task
 * carrying the matching nested Response type. Members that return a bare Task yield no data, so
 * completion or a faulted task is their only outcome. The interface holds no state and enforces no
 * call order, so any sequence between steps must be kept by callers and implementations.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Enumerators;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies
{
    /// <summary>
    /// Every member returns a Task, so callers must await it to get the result and to see any
    /// exception the implementation raises; a task that is not awaited hides its failure.
    /// </summary>
    public interface IRenlaRiaServices
    {
        #region HELP
        /// <summary>
        /// Takes no arguments, so any user or session context the result depends on has to come
        /// from the implementing instance rather than from the call.
        /// </summary>
        Task<Dtos.Help.GetAppCarousel.Response> GetCarousel();
        Task<Dtos.Help.GetFaq.Response> GetFaq();
        #endregion

        #region HOME

        /// <summary>
        /// GetHome and GetHomeSwipe share both the Request and the Response type, so a caller can
        /// switch between them without changing the data it builds or reads; any difference lies
        /// only in the implementation.
        /// </summary>
        Task<Dtos.Home.GetHomeInfo.Response> GetHome(Dtos.Home.GetHomeInfo.Request req);
        Task<Dtos.Home.GetHomeInfo.Response> GetHomeSwipe(Dtos.Home.GetHomeInfo.Request req);

        #endregion

        #region LOGIN INTERFACE
        Task<Dtos.Login.UserLogin.Response> ExecUserLogin(Dtos.Login.UserLogin.Request req);
        /// <summary>
        /// The social provider is passed as a free string beside the request rather than inside it,
        /// and the signature does not limit its values, so which strings are accepted depends on
        /// the implementation; the next two members follow the same pattern.
        /// </summary>
        Task<Dtos.Login.SocialLogin.Response> ExecSocialLogin(Dtos.Login.SocialLogin.Request req, string socialType);
        Task<Dtos.Login.SocialAssociation.Response> ExecSocialAssociation(Dtos.Login.SocialAssociation.Request req, string socialType);
        Task<Dtos.Login.SocialAssociationSettings.Response> ExecSocialAssociationSettings(Dtos.Login.SocialAssociationSettings.Request req, string socialType);
        Task<Dtos.Login.UserLogout.Response> ExecUserLogout(Dtos.Login.UserLogout.Request req);
        Task<Dtos.Login.SocialAccountList.Response> GetAccountList(Dtos.Login.SocialAccountList.Request req);
        Task<Dtos.Login.DeleteSocialAssociation.Response> DeleteSocialAssociation(Dtos.Login.DeleteSocialAssociation.Request req);
        /// <summary>
        /// Takes no input and returns Dtos.Login.LoginPreferences.Response, a type shared with no
        /// other member here.
        /// </summary>
        Task<Dtos.Login.LoginPreferences.Response> ChatStart();

        #endregion

        #region RETRIEVE CREDENTIALS

        Task<Dtos.RetrieveCredentials.RetrieveCredentialsSendUsername.Response> RetrieveCredentialsSendUsername(Dtos.RetrieveCredentials.RetrieveCredentialsSendUsername.Request request);
        Task<Dtos.RetrieveCredentials.RetrieveCredentialsVerifyNumber.Response> RetrieveCredentialsVerifyNumber(Dtos.RetrieveCredentials.RetrieveCredentialsVerifyNumber.Request request);
        Task<Dtos.RetrieveCredentials.RetrieveCredentialsSendOTP.Response> RetrieveCredentialsSendOTP(Dtos.RetrieveCredentials.RetrieveCredentialsSendOTP.Request request);
        Task<Dtos.RetrieveCredentials.RetrieveCredentialsSendVerifyCodeOnMail.Response> RetrieveCredentialsSendVerifyCodeOnMail(Dtos.RetrieveCredentials.RetrieveCredentialsSendVerifyCodeOnMail.Request request);
        Task<Dtos.RetrieveCredentials.RetrieveCredentialsResetPassword.Response> RetrieveCredentialsResetPassword(Dtos.RetrieveCredentials.RetrieveCredentialsResetPassword.Request request);
        /// <summary>
        /// Uses the same Dtos.Users.UserRecoverPasswordChange Request and Response types as
        /// RecoverPasswordChange in the users region, so one request object fits both members,
        /// though only this one returns a Response.
        /// </summary>
        Task<Dtos.Users.UserRecoverPasswordChange.Response> RetrieveCredentialsPasswordChange(Dtos.Users.UserRecoverPasswordChange.Request req);
        #endregion

        #region REGISTRATION

        /// <summary>
        /// The four VerifyNumber members return the same Response type but each takes its own
        /// request type (RequestStandard, RequestFacebook, RequestGoogle, RequestTwitter), so the
        /// compiler stops a request of one kind from going to another member.
        /// </summary>
        Task<Dtos.Users.RegistrationVerifyNumber.Response> RegistrationStandardVerifyNumber(Dtos.Users.RegistrationVerifyNumber.RequestStandard request);
        Task<Dtos.Users.RegistrationVerifyNumber.Response> RegistrationFacebookVerifyNumber(Dtos.Users.RegistrationVerifyNumber.RequestFacebook request);
        Task<Dtos.Users.RegistrationVerifyNumber.Response> RegistrationGoogleVerifyNumber(Dtos.Users.RegistrationVerifyNumber.RequestGoogle request);
        Task<Dtos.Users.RegistrationVerifyNumber.Response> RegistrationTwitterVerifyNumber(Dtos.Users.RegistrationVerifyNumber.RequestTwitter request);
        /// <summary>
        /// Unlike the VerifyNumber group, the four SendOtp members share both the Request and the
        /// Response type, so the compiler cannot catch a mismatch; the member name is the only
        /// thing that selects the variant.
        /// </summary>
        Task<Dtos.Registration.RegistrationSendOtp.Response> RegistrationStandardSendOtp(Dtos.Registration.RegistrationSendOtp.Request request);
        Task<Dtos.Registration.RegistrationSendOtp.Response> RegistrationFacebookSendOtp(Dtos.Registration.RegistrationSendOtp.Request request);
        Task<Dtos.Registration.RegistrationSendOtp.Response> RegistrationGoogleSendOtp(Dtos.Registration.RegistrationSendOtp.Request request);
        Task<Dtos.Registration.RegistrationSendOtp.Response> RegistrationTwitterSendOtp(Dtos.Registration.RegistrationSendOtp.Request request);
        Task<Dtos.Registration.RegistrationSendOtpFromLoginIconSocial.Response> RegistrationSendOtpFromLoginIconSocial(Dtos.Registration.RegistrationSendOtpFromLoginIconSocial.Request request);
        Task<Dtos.Registration.RegistrationCheckVerifyCode.Response> RegistrationCheckVerifyCode(Dtos.Registration.RegistrationCheckVerifyCode.Request request);
        Task<Dtos.Registration.RegistrationDoRegistration.Response> RegistrationDoRegistration(Dtos.Registration.RegistrationDoRegistration.Request request);
        /// <summary>
        /// Shares the UserRegistrationCheckPwd Request and Response types with RegistrationCheckPwd
        /// below, so both accept the same request object.
        /// </summary>
        Task<Dtos.Users.UserRegistrationCheckPwd.Response> RegistrationValidatePassword(Dtos.Users.UserRegistrationCheckPwd.Request req);
        /// <summary>
        /// This member and RegistrationGetMailInfo take no input and return only configuration-like
        /// Response objects.
        /// </summary>
        Task<Dtos.Registration.RegistrationGetPrivacy.Response> RegistrationGetPrivacyURL();

        Task<Dtos.Registration.RegistrationGetEmailInfo.Response> RegistrationGetMailInfo();

        Task<Dtos.Registration.DoRegistrationAutologin.Response> DoAutologin(Dtos.Registration.DoRegistrationAutologin.Request request);

        #endregion

        #region SOCIAL

        /// <summary>
        /// ControlNumberSocial and ControlNumberSocialFromIconLogin share both DTO types, so only
        /// the chosen member separates the two entry points.
        /// </summary>
        Task<Dtos.SocialLoginNoRegistration.SocialSendPhoneNoRegistration.Response> ControlNumberSocial(Dtos.SocialLoginNoRegistration.SocialSendPhoneNoRegistration.Request request);
        Task<Dtos.SocialLoginNoRegistration.SocialSendPhoneNoRegistration.Response> ControlNumberSocialFromIconLogin(Dtos.SocialLoginNoRegistration.SocialSendPhoneNoRegistration.Request request);
        Task<Dtos.SocialLoginNoRegistration.SocialSendOtpNoRegistration.Response> CheckOtpSocial(Dtos.SocialLoginNoRegistration.SocialSendOtpNoRegistration.Request request);
        Task<Dtos.SocialLoginNoRegistration.SocialLinkAccountNoRegistration.Response> LinkAccountSocial(Dtos.SocialLoginNoRegistration.SocialLinkAccountNoRegistration.Request request);

        #endregion

        #region GET QUERIES

        Task<Dtos.Configs.GetStreetTypes.Response> GetStreetTypes();

        /// <summary>
        /// The only member that takes a System.Net.Http FormUrlEncodedContent and returns a plain
        /// string instead of a Response DTO, so the caller builds the URL-encoded form body and
        /// must parse the returned text itself.
        /// </summary>
        Task<string> GetGoogleRefreshToken(FormUrlEncodedContent formContent);

        #endregion

        #region MY NOTIFICATIONS

        Task<Dtos.Notifications.GetNotificationsHistory.Response> GetNotificationsHistory(Dtos.Notifications.GetNotificationsHistory.Request req);
        /// <summary>
        /// Returns a bare Task, so success carries no data and a failed delete surfaces only as an
        /// exception when the task is awaited.
        /// </summary>
        Task DeleteNotification(Dtos.Notifications.DeleteNotification.Request req);
        Task RegisterNtfToken(Dtos.Notifications.RegisterNotificationToken.Request token);
        /// <summary>
        /// The update is split into two objects, RequestUri and RequestBody; the caller must fill
        /// both, since the signature lets neither be left out.
        /// </summary>
        Task UpdateNotification(Dtos.Notifications.UpdateNotification.RequestUri req, Dtos.Notifications.UpdateNotification.RequestBody body);

        #endregion

        #region Promotions

        Task ExecAddOnActivation(Dtos.Promotions.AddOnActivation.Request req);
        Task ExecAddOnDeactivation(Dtos.Promotions.AddOnDeactivation.Request req);
        Task<Dtos.Promotions.GetAddOns.Response> GetAddOns(Dtos.Promotions.GetAddOns.Request req);

        Task<Dtos.Promotions.GetActivePromotions.Response> GetActivePromotions(Dtos.Promotions.GetActivePromotions.Request req);
        Task<Dtos.Promotions.GetAvailablePromotions.Response> GetAvailablePromotions(Dtos.Promotions.GetAvailablePromotions.Request req);

        /// <summary>
        /// Uses the same Request and Response types as GetAvailablePromotions, so one request
        /// object serves both calls.
        /// </summary>
        Task<Dtos.Promotions.GetAvailablePromotions.Response> GetAvailablePromotionsSwipe(Dtos.Promotions.GetAvailablePromotions.Request req);

        Task<Dtos.Promotions.GetPromotionDetails.Response> GetPromotionDetails(Dtos.Promotions.GetPromotionDetails.Request req);
        Task ExecPromotionActivation(Dtos.Promotions.PromotionActivation.Request req);
        Task ExecPromotionDeactivation(Dtos.Promotions.PromotionDeactivation.Request req);
        /// <summary>
        /// Takes three plain values instead of a Request DTO, with the action chosen by
        /// LogPromotionEnum from the Enumerators namespace imported above; whatever enum value is
        /// passed, the result type is LogPromotionDeactivation.Response.
        /// </summary>
        Task<Dtos.Promotions.LogPromotionDeactivation.Response> ExecLogPromotion(string phoneNumber, string promoId, LogPromotionEnum logEnum);

        Task ExecRenewPromotion(Dtos.Promotions.RenewPromotion.Request req);
        Task<Dtos.Promotions.GetSuspendedPromoDescription.Response> GetSuspendedPromoDescription();

        #endregion

        #region Purchases
        /// <summary>
        /// The isAuth flag travels beside the request rather than inside it, so the same Request
        /// object can be sent with either value.
        /// </summary>
        Task<Dtos.Purchases.GetSimPurchaseInfo.Response> GetSimPurchaseInfo(Dtos.Purchases.GetSimPurchaseInfo.Request req, bool isAuth);
        #endregion

        #region Recharges

        Task<Dtos.Recharges.DoPinRecharge.Response> DoPinRecharge(Dtos.Recharges.DoPinRecharge.Request req);
        /// <summary>
        /// GetRechargesAmounts.Response is shared by four members here; this one takes no input,
        /// while GetRechargesFastAmounts, GetRechargesAutomaticAmounts and
        /// GetRechargesAutomaticThreshold take a GetRechargesAmounts.Request, so code reading the
        /// amounts can handle all four results the same way.
        /// </summary>
        Task<Dtos.Recharges.GetRechargesAmounts.Response> GetRechargesOnlineAmounts();
        Task<Dtos.Recharges.DoOnlineRecharge.Response> StartOnlineRecharge(Dtos.Recharges.DoOnlineRecharge.Request req);
        Task<Dtos.Recharges.GetOnlineRechargeInfo.Response> GetOnlineRechargeInfo(Dtos.Recharges.GetOnlineRechargeInfo.Request req);

        Task<Dtos.Recharges.GetFastRechargeVerify.Response> IsFastRechargeActive(Dtos.Recharges.GetFastRechargeVerify.Request req);
        Task<Dtos.Recharges.DoFastRechargeActivate.Response> DoFastRechargeActivate(Dtos.Recharges.DoFastRechargeActivate.Request req);
        Task<Dtos.Recharges.DoFastRechargeActivateAndRegister.Response> DoFastRechargeActivateAndRegister(Dtos.Recharges.DoFastRechargeActivateAndRegister.Request req);
        Task<Dtos.Recharges.DeleteFastRecharge.Response> DeleteFastRecharge(Dtos.Recharges.DeleteFastRecharge.Request req);
        /// <summary>
        /// Activating and updating fast recharge return bare Tasks, while verifying, activating
        /// with registration and deleting return Response objects, so only the latter give the
        /// caller data to inspect.
        /// </summary>
        Task ActiveFastRecharge(Dtos.Recharges.ActiveFastRecharge.Request req);
        /// <summary>
        /// The update is split into a QueryStringRequest and a BodyRequest; UpdateAutomaticRecharge
        /// below uses the same two-part shape with its own types.
        /// </summary>
        Task UpdateFastRecharge(Dtos.Recharges.UpdateFastRecharge.QueryStringRequest query, Dtos.Recharges.UpdateFastRecharge.BodyRequest body);
        Task<Dtos.Recharges.GetFastRechargeAvailable.Response> GetRechargesFastAvailable();
        Task<Dtos.Recharges.GetRechargesAmounts.Response> GetRechargesFastAmounts(Dtos.Recharges.GetRechargesAmounts.Request req);
        Task<Dtos.Recharges.DoFastRecharge.Response> DoFastRecharge(Dtos.Recharges.DoFastRecharge.Request req);

        Task ActiveAutomaticRecharge(Dtos.Recharges.ActiveAutomaticRecharge.Request req);
        Task UpdateAutomaticRecharge(Dtos.Recharges.UpdateAutomaticRecharge.QueryStringRequest query, Dtos.Recharges.UpdateAutomaticRecharge.BodyRequest body);
        Task<Dtos.Recharges.DeleteAutomaticRecharge.Response> DeleteAutomaticRecharge(Dtos.Recharges.DeleteAutomaticRecharge.Request req);
        Task<Dtos.Recharges.GetAutomaticRechargeAvailable.Response> GetRechargesAutomaticAvailable();
        Task<Dtos.Recharges.GetRechargesAmounts.Response> GetRechargesAutomaticAmounts(Dtos.Recharges.GetRechargesAmounts.Request req);
        Task<Dtos.Recharges.GetRechargesAmounts.Response> GetRechargesAutomaticThreshold(Dtos.Recharges.GetRechargesAmounts.Request req);

        /// <summary>
        /// The parameter is named obj, unlike the req used elsewhere, but it is typed like the
        /// others as the nested GetRechargesHistory.Request.
        /// </summary>
        Task<Dtos.Recharges.GetRechargesHistory.Response> GetRechargesHistory(Dtos.Recharges.GetRechargesHistory.Request obj);
        Task<Dtos.Recharges.GetRechargeCardPrivacy.Response> GetRechargeCardPrivacy();

        #endregion

        #region MY STORE

        Task<Dtos.Store.GetApps.Response> GetStoreApps();

        #endregion

        #region Tariff Plans

        Task<Dtos.TariffPlans.GetAvailableTariffPlans.Response> GetAvailableTariffPlans(Dtos.TariffPlans.GetAvailableTariffPlans.Request req);
        Task ChangeTariffPlans(Dtos.TariffPlans.ChangeTariffPlans.Request req);

        #endregion

        #region Traffic Costs

        /// <summary>
        /// Each traffic-cost member takes its own Request type and returns its own Response type,
        /// so no request object can be reused across them.
        /// </summary>
        Task<Dtos.TrafficCosts.GetBalance.Response> GetBalance(Dtos.TrafficCosts.GetBalance.Request req);
        Task<Dtos.TrafficCosts.GetTrafficCostsSummary.Response> GetTrafficCostsSummary(Dtos.TrafficCosts.GetTrafficCostsSummary.Request req);
        Task<Dtos.TrafficCosts.GetTrafficCostsDetail.Response> GetTrafficCostsDetail(Dtos.TrafficCosts.GetTrafficCostsDetail.Request req);

        Task<Dtos.TrafficCosts.GetTrafficCostsChannelDetail.Response> GetTrafficCostsChannelDetail(Dtos.TrafficCosts.GetTrafficCostsChannelDetail.Request req);

        #endregion

        #region USERS

        /// <summary>
        /// RecoverMyPassword, RecoverPasswordChange and RecoverMyUsername return bare Tasks, so a
        /// caller learns only whether each call completed or failed.
        /// </summary>
        Task RecoverMyPassword(Dtos.Users.UserPasswordRecovery.Request req);
        Task RecoverPasswordChange(Dtos.Users.UserRecoverPasswordChange.Request req);
        Task RecoverMyUsername(Dtos.Users.UsernameRecovery.Request req);
        /// <summary>
        /// Takes no argument, so the user whose data comes back is fixed by the implementing
        /// instance, not by the caller.
        /// </summary>
        Task<Dtos.Users.GetUsersMe.Response> GetMe();
        Task UpdateContacts(Dtos.Users.UpdateUserContacts.Request req);
        Task<Dtos.Users.UpdateUserAddress.Response> UpdateAddress(Dtos.Users.UpdateUserAddress.Request req);
        Task UpdateSimNickname(Dtos.Users.UpdateUserSimNickname.Request req);
        Task UpdateSimAlerts(Dtos.Users.UpdateUserSimAlerts.Request req);
        Task UpdatePicture(Dtos.Users.UpdateUserPicture.Request req);
        Task UpdateUserAlerts(Dtos.Users.UpdateUserAlerts.Request req);
        Task DisassociateSim(Dtos.Users.DisassociateSim.Request req);

        /// <summary>
        /// The credit-card members take no request except for fetching a registration result and
        /// deleting a card.
        /// </summary>
        Task<Dtos.Users.GetCreditCards.Response> GetCreditCards();
        Task<Dtos.Users.GetCreditCardRegistrationUrl.Response> GetCreditCardRegisterUrl();
        Task<Dtos.Users.GetCreditCardRegistrationResult.Response> GetCreditCardRegisterResult(Dtos.Users.GetCreditCardRegistrationResult.Request req);
        Task DeleteCreditCard(Dtos.Users.DeleteCreditCard.Request req);

        Task<Dtos.Users.GetUserSimList.Response> GetSimList();
        Task<Dtos.Users.GetUserSimNotAssociated.Response> GetSimNotAssociated();
        Task<Dtos.Users.UpdateDefaultSim.Response> UpdateDefaultSim(Dtos.Users.UpdateDefaultSim.Request req);

        /// <summary>
        /// Each registration step here has its own Request and Response pair; the signatures impose
        /// no order between inserting data, sending the SMS, confirming the number and setting the
        /// password.
        /// </summary>
        Task<Dtos.Users.UserRegistrationData.Response> RegistrationInsertYourData(Dtos.Users.UserRegistrationData.Request req);
        Task<Dtos.Users.UserRegistrationSendSms.Response> RegistrationSmsRequest(Dtos.Users.UserRegistrationSendSms.Request req);
        Task<Dtos.Users.UserRegistrationPin.Response> RegistrationConfirmPhoneNumber(Dtos.Users.UserRegistrationPin.Request req);

        Task<Dtos.Users.UserRegistrationPassword.Response> RegistrationSetPassword(Dtos.Users.UserRegistrationPassword.Request req);
        Task<Dtos.Users.UserRegistrationCheckPwd.Response> RegistrationCheckPwd(Dtos.Users.UserRegistrationCheckPwd.Request req);

        Task<Dtos.Users.UserSimAssocSendSms.Response> SimAssociationSendSms(Dtos.Users.UserSimAssocSendSms.Request req);
        Task<Dtos.Users.UserSimAssocCompleteProcess.Response> CompleteSimAssociation(Dtos.Users.UserSimAssocCompleteProcess.Request req);

        /// <summary>
        /// Takes no input and returns GetPopupUpdate.Response.
        /// </summary>
        Task<Dtos.Users.GetPopupUpdate.Response> GetPopupUpdate();

        Task ExecPasswordChange(Dtos.Users.UserPasswordChange.Request req);
        #endregion

        #region WIDGETS

        /// <summary>
        /// GetWidgetCountersManual and GetWidgetCounters share the UnsecureRequest and Response
        /// types, so the same request object can be passed to either member.
        /// </summary>
        Task<Dtos.Widgets.GetWidgetCounters.Response> GetWidgetCountersManual(Dtos.Widgets.GetWidgetCounters.UnsecureRequest req);
        Task<Dtos.Widgets.GetWidgetCounters.Response> GetWidgetCounters(Dtos.Widgets.GetWidgetCounters.UnsecureRequest req);

        #endregion
    }
}
