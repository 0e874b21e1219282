/*
 * Declares the asynchronous contract the app uses to reach its backend services, grouped into
 * regions by feature. Almost every member takes a request DTO, a few raw strings, or nothing, and
 * returns either a Task of a nested Response type or a bare Task when the caller gets no payload
 * back. Request and Response classes are nested inside per-operation DTO types from the namespaces
 * imported here, so callers pair Foo.Request with Foo.Response. Several members share one DTO pair
 * and differ only by name, so an implementation must choose the route per member rather than per
 * type. GetCredentials is the only synchronous member.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.AppSemplified;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.eSim;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.GigaRegalo;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.GigaSpesa;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.RemoveAccount;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.WalletSharing;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Help;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Home;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Login;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.RetrieveCredentials;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Users;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Notifications;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Purchases;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Store;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.TariffPlans;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.TrafficCosts;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Widgets;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.MIgration;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.PushNotification;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.SocialLoginNoRegistration;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Configs;

namespace ZalraLin.RenlaRia.Common.Proxies
{
    public interface IRenlaRiaServices
    {
        #region appSemplified

        #region Prelogin

        /// <summary>
        /// The request uses the short type name and the response uses the qualified one; both
        /// resolve to the same nested AppSemplifiedPreloginDto type through the using directive.
        /// </summary>
        Task<Dtos.AppSemplified.AppSemplifiedPreloginDto.Response> ExecPreLoginLite(AppSemplifiedPreloginDto.Request req);

        #endregion Prelogin

        #region Login

        /// <summary>
        /// Takes the AppSemplified login request but returns the same UserLogin.Response as
        /// ExecUserLogin, so one response handler can serve both login paths.
        /// </summary>
        Task<UserLogin.Response> ExecLoginLite(Dtos.AppSemplified.AppSemplifiedLoginDto.Request req);

        #endregion Login

        #endregion appSemplified

        #region AppStart

        /// <summary>
        /// GetCarousel and GetFaq take no arguments, so their results cannot depend on any data the
        /// caller passes in.
        /// </summary>
        Task<GetAppCarousel.Response> GetCarousel();
        Task<GetFaq.Response> GetFaq();

        #endregion AppStart

        #region Authentication

        /// <summary>
        /// GetHome and GetHomeSwipe share GetHomeInfo.Request and Response; switching between them
        /// changes only which member is called, not the data shapes.
        /// </summary>
        Task<GetHomeInfo.Response> GetHome(GetHomeInfo.Request req);
        Task<GetHomeInfo.Response> GetHomeSwipe(GetHomeInfo.Request req);
        Task<UserLogin.Response> ExecUserLogin(UserLogin.Request req);
        /// <summary>
        /// socialType is a plain string passed beside the DTO rather than inside it, so one request
        /// type serves every social provider. This interface does not fix the set of accepted
        /// values, and the same applies to the two association calls below.
        /// </summary>
        Task<SocialLogin.Response> ExecSocialLogin(SocialLogin.Request req, string socialType);
        Task<SocialAssociation.Response> ExecSocialAssociation(SocialAssociation.Request req, string socialType);
        Task<SocialAssociationSettings.Response> ExecSocialAssociationSettings(SocialAssociationSettings.Request req, string socialType);
        Task<UserLogout.Response> ExecUserLogout(UserLogout.Request req);
        Task<SocialAccountList.Response> GetAccountList(SocialAccountList.Request req);
        Task<DeleteSocialAssociation.Response> DeleteSocialAssociation(DeleteSocialAssociation.Request req);

        /// <summary>
        /// Takes no request and returns LoginPreferences.Response, whatever its name suggests.
        /// </summary>
        Task<LoginPreferences.Response> ChatStart();

        #endregion Authentication

        #region RetrieveCredentials

        /// <summary>
        /// Each credential-retrieval step has its own Request/Response pair and no shared session
        /// argument. Any value needed by a later step must be carried in that step's request or
        /// held by the implementation.
        /// </summary>
        Task<RetrieveCredentialsSendUsername.Response> RetrieveCredentialsSendUsername(RetrieveCredentialsSendUsername.Request request);

        Task<RetrieveCredentialsVerifyNumber.Response> RetrieveCredentialsVerifyNumber(RetrieveCredentialsVerifyNumber.Request request);

        Task<RetrieveCredentialsSendOTP.Response> RetrieveCredentialsSendOTP(RetrieveCredentialsSendOTP.Request request);

        Task<RetrieveCredentialsSendVerifyCodeOnMail.Response> RetrieveCredentialsSendVerifyCodeOnMail(RetrieveCredentialsSendVerifyCodeOnMail.Request request);

        /// <summary>
        /// The member just below takes the same UserRecoverPasswordChange.Request as
        /// RecoverPasswordChange in the Users region. This one returns a response, while that one
        /// returns a bare Task.
        /// </summary>
        Task<RetrieveCredentialsResetPassword.Response> RetrieveCredentialsResetPassword(RetrieveCredentialsResetPassword.Request request);

        //forgot my password
        Task<Dtos.Users.UserRecoverPasswordChange.Response> RetrieveCredentialsPasswordChange(UserRecoverPasswordChange.Request req);

        #endregion RetrieveCredentials

        #region Registration

        #region Standard

        /// <summary>
        /// The Standard, Facebook, Google, Apple and Twitter verify calls each take a different
        /// nested request type but share RegistrationVerifyNumber.Response. Per-provider request
        /// fields therefore stay separate while result handling stays common.
        /// </summary>
        Task<RegistrationVerifyNumber.Response> RegistrationStandardVerifyNumber(RegistrationVerifyNumber.RequestStandard request);

        Task<RegistrationVerifyNumber.Response> RegistrationFacebookVerifyNumber(RegistrationVerifyNumber.RequestFacebook request);

        Task<RegistrationVerifyNumber.Response> RegistrationGoogleVerifyNumber(RegistrationVerifyNumber.RequestGoogle request);

        Task<RegistrationVerifyNumber.Response> RegistrationAppleVerifyNumber(RegistrationVerifyNumber.RequestApple request);

        Task<RegistrationVerifyNumber.Response> RegistrationTwitterVerifyNumber(RegistrationVerifyNumber.RequestTwitter request);

        /// <summary>
        /// All five send-OTP variants take the same RegistrationSendOtp.Request, so the provider is
        /// chosen only by which member is called, never by request data.
        /// </summary>
        Task<RegistrationSendOtp.Response> RegistrationStandardSendOtp(RegistrationSendOtp.Request request);

        Task<RegistrationSendOtp.Response> RegistrationFacebookSendOtp(RegistrationSendOtp.Request request);

        Task<RegistrationSendOtp.Response> RegistrationGoogleSendOtp(RegistrationSendOtp.Request request);

        Task<RegistrationSendOtp.Response> RegistrationTwitterSendOtp(RegistrationSendOtp.Request request);

        Task<RegistrationSendOtp.Response> RegistrationAppleSendOtp(RegistrationSendOtp.Request request);

        /// <summary>
        /// Uses its own DTO pair rather than the shared send-OTP types, so changes to
        /// RegistrationSendOtp do not affect it.
        /// </summary>
        Task<RegistrationSendOtpFromLoginIconSocial.Response> RegistrationSendOtpFromLoginIconSocial(RegistrationSendOtpFromLoginIconSocial.Request request);

        Task<RegistrationCheckVerifyCode.Response> RegistrationCheckVerifyCode(RegistrationCheckVerifyCode.Request request);

        Task<RegistrationDoRegistration.Response> RegistrationDoRegistration(RegistrationDoRegistration.Request request);

        /// <summary>
        /// Takes and returns the same UserRegistrationCheckPwd types as RegistrationCheckPwd in the
        /// Users region.
        /// </summary>
        Task<UserRegistrationCheckPwd.Response> RegistrationValidatePassword(UserRegistrationCheckPwd.Request req);

        /// <summary>
        /// RegistrationGetPrivacyURL and RegistrationGetMailInfo take no input; their responses
        /// cannot vary with caller data.
        /// </summary>
        Task<RegistrationGetPrivacy.Response> RegistrationGetPrivacyURL();

        Task<RegistrationGetEmailInfo.Response> RegistrationGetMailInfo();

        Task<DoRegistrationAutologin.Response> DoAutologin(DoRegistrationAutologin.Request request);

        #endregion Standard

        #endregion Registration

        #region SocialLoginNoRegistration

        /// <summary>
        /// ControlNumberSocial and ControlNumberSocialFromIconLogin share one DTO pair and differ
        /// only by member name.
        /// </summary>
        Task<SocialSendPhoneNoRegistration.Response> ControlNumberSocial(SocialSendPhoneNoRegistration.Request request);
        Task<SocialSendPhoneNoRegistration.Response> ControlNumberSocialFromIconLogin(SocialSendPhoneNoRegistration.Request request);
        Task<SocialSendOtpNoRegistration.Response> CheckOtpSocial(SocialSendOtpNoRegistration.Request request);

        Task<SocialLinkAccountNoRegistration.Response> LinkAccountSocial(SocialLinkAccountNoRegistration.Request request);

        #endregion SocialLoginNoRegistration

        #region Configs
        /// <summary>
        /// Parameterless lookup returning a typed response.
        /// </summary>
        Task<GetStreetTypes.Response> GetStreetTypes();

        #endregion Configs

        #region Google

        /// <summary>
        /// The caller builds the FormUrlEncodedContent itself, so the form field names are set
        /// outside this contract. The result is a raw string rather than a DTO, so parsing is left
        /// to the caller.
        /// </summary>
        Task<string> GetGoogleRefreshToken(FormUrlEncodedContent formContent);
        /// <summary>
        /// Takes no arguments and returns a raw string, unlike the typed responses elsewhere.
        /// </summary>
        Task<string> GetGoogleAccessToken();
        #endregion Google

        #region Notifications

        Task<GetNotificationsHistory.Response> GetNotificationsHistory(GetNotificationsHistory.Request req);

        /// <summary>
        /// Returns a bare Task, so the caller sees only completion or a faulted task and gets no
        /// response body.
        /// </summary>
        Task RegisterNtfToken(RegisterNotificationToken.Request token);

        /// <summary>
        /// The URI part and the body part of the update are passed as two separate objects, so each
        /// can change shape independently.
        /// </summary>
        Task UpdateNotification(UpdateNotification.RequestUri req, UpdateNotification.RequestBody body);

        #endregion Notification

        #region Promotions

        /// <summary>
        /// Activation and deactivation of add-ons and promotions return bare Tasks; callers needing
        /// updated state must query again, for example through GetActivePromotions.
        /// </summary>
        Task ExecAddOnActivation(AddOnActivation.Request req);

        Task ExecAddOnDeactivation(AddOnDeactivation.Request req);

        Task<GetAddOns.Response> GetAddOns(GetAddOns.Request req);

        Task<GetActivePromotions.Response> GetActivePromotions(GetActivePromotions.Request req);

        Task<GetAvailablePromotions.Response> GetAvailablePromotions(GetAvailablePromotions.Request req);

        /// <summary>
        /// Swipe variant sharing GetAvailablePromotions.Request and Response with the member above.
        /// </summary>
        Task<GetAvailablePromotions.Response> GetAvailablePromotionsSwipe(GetAvailablePromotions.Request req);

        Task<GetPromotionDetails.Response> GetPromotionDetails(GetPromotionDetails.Request req);

        Task ExecPromotionActivation(PromotionActivation.Request req);

        Task ExecPromotionDeactivation(PromotionDeactivation.Request req);

        /// <summary>
        /// Unlike its neighbours, this takes raw phone number and promo id strings plus a
        /// LogPromotionEnum instead of a request DTO, and returns LogPromotionDeactivation.Response
        /// whichever enum value is passed.
        /// </summary>
        Task<LogPromotionDeactivation.Response> ExecLogPromotion(string phoneNumber, string promoId, Common.Enumerators.LogPromotionEnum logEnum);

        Task ExecRenewPromotion(RenewPromotion.Request req);

        Task<GetSuspendedPromoDescription.Response> GetSuspendedPromoDescription();

        #endregion Promotions

        #region Purchases

        /// <summary>
        /// isAuth is passed beside the request, so one request type serves both values of the flag.
        /// </summary>
        Task<GetSimPurchaseInfo.Response> GetSimPurchaseInfo(GetSimPurchaseInfo.Request req, bool isAuth);

        #endregion Purchases

        #region Recharges

        Task<DoPinRecharge.Response> DoPinRecharge(DoPinRecharge.Request req);

        /// <summary>
        /// Online amounts take no request, while the automatic and fast amount calls below take
        /// GetRechargesAmounts.Request. All of them return GetRechargesAmounts.Response.
        /// </summary>
        Task<GetRechargesAmounts.Response> GetRechargesOnlineAmounts();

        /// <summary>
        /// The Standard and Paypal starts share DoOnlineRecharge.Request and Response and differ
        /// only by member.
        /// </summary>
        Task<DoOnlineRecharge.Response> StartOnlineRechargeStandard(DoOnlineRecharge.Request req);
        Task<DoOnlineRecharge.Response> StartOnlineRechargePaypal(DoOnlineRecharge.Request req);

        Task<CreateCashDeskBarCode.Response> CreateCashDeskBarCode(CreateCashDeskBarCode.Request req);

        Task<GetOnlineRechargeInfo.Response> GetOnlineRechargeInfo(GetOnlineRechargeInfo.Request req);

        /// <summary>
        /// Takes the phone number as a raw string rather than a request DTO.
        /// </summary>
        Task<CheckPhoneNumber.Response> CheckPhoneNumber(string phoneNumber);

        Task<GetRechargeCreditCards.Response> GetRechargeCreditCards();

        Task<DoOnlineRechargeWithCreditCard.Response> StartOnlineRechargeWithCreditCard(DoOnlineRechargeWithCreditCard.Request req);

        /// <summary>
        /// Splits query-string and body data into two objects and returns a bare Task. The matching
        /// delete just below returns a typed response.
        /// </summary>
        Task UpdateAutomaticRecharge(UpdateAutomaticRecharge.QueryStringRequest query, UpdateAutomaticRecharge.BodyRequest body);
        Task<DeleteAutomaticRecharge.Response> DeleteAutomaticRecharge(DeleteAutomaticRecharge.Request req);
        Task<GetAutomaticRechargeAvailable.Response> GetRechargesAutomaticAvailable();
        Task<GetRechargesAmounts.Response> GetRechargesAutomaticAmounts(GetRechargesAmounts.Request req);
        Task<GetRechargesAmounts.Response> GetRechargesAutomaticThreshold(GetRechargesAmounts.Request req);

        /// <summary>
        /// Parameterless amounts call reusing GetRechargesAmounts.Response.
        /// </summary>
        Task<GetRechargesAmounts.Response> GetCashDeskAmounts();
        Task<GetRechargesHistory.Response> GetRechargesHistory(GetRechargesHistory.Request obj);

        Task<GetRechargeCardPrivacy.Response> GetRechargeCardPrivacy();

        /// <summary>
        /// Activation returns a bare Task, while DeleteFastRecharge and DoFastRecharge return typed
        /// responses.
        /// </summary>
        Task ActiveFastRecharge(ActiveFastRecharge.Request req);
        Task<DeleteFastRecharge.Response> DeleteFastRecharge(DeleteFastRecharge.Request req);
        Task<GetFastRechargeAvailable.Response> GetRechargesFastAvailable();
        Task<GetRechargesAmounts.Response> GetRechargesFastAmounts(GetRechargesAmounts.Request req);
        Task<DoFastRecharge.Response> DoFastRecharge(DoFastRecharge.Request req);
        Task<DoFastRechargeActivateAndRegister.Response> DoFastRechargeActivateAndRegister(DoFastRechargeActivateAndRegister.Request req);

        #endregion Recharges

        #region Store
        Task<GetApps.Response> GetStoreApps();
        #endregion Store

        #region TariffPlans

        /// <summary>
        /// Each tariff-plan and traffic-cost call takes its own request type. ChangeTariffPlans
        /// returns no payload.
        /// </summary>
        Task<GetAvailableTariffPlans.Response> GetAvailableTariffPlans(GetAvailableTariffPlans.Request req);

        Task ChangeTariffPlans(ChangeTariffPlans.Request req);

        #endregion TariffPlans

        #region TraficCosts

        /// <summary>
        /// The balance query takes its own request type and returns a typed response.
        /// </summary>
        Task<GetBalance.Response> GetBalance(GetBalance.Request req);

        Task<GetTrafficCostsSummary.Response> GetTrafficCostsSummary(GetTrafficCostsSummary.Request req);

        Task<GetTrafficCostsDetail.Response> GetTrafficCostsDetail(GetTrafficCostsDetail.Request req);

        Task<GetTrafficCostsChannelDetail.Response> GetTrafficCostsChannelDetail(GetTrafficCostsChannelDetail.Request req);

        #endregion TraficCosts

        #region Users

        /// <summary>
        /// The three recovery calls return bare Tasks, so success is signalled only by the task
        /// completing.
        /// </summary>
        Task RecoverMyPassword(UserPasswordRecovery.Request req);

        Task RecoverPasswordChange(UserRecoverPasswordChange.Request req);

        Task RecoverMyUsername(UsernameRecovery.Request req);

        /// <summary>
        /// Takes no arguments, so the user is not identified through any parameter.
        /// </summary>
        Task<GetUsersMe.Response> GetMe();

        Task UpdateContacts(UpdateUserContacts.Request req);

        Task<UpdateUserAddress.Response> UpdateAddress(UpdateUserAddress.Request req);

        Task UpdateSimNickname(UpdateUserSimNickname.Request req);

        Task UpdateSimAlerts(UpdateUserSimAlerts.Request req);

        Task UpdatePicture(UpdateUserPicture.Request req);

        Task UpdateUserAlerts(UpdateUserAlerts.Request req);

        Task DisassociateSim(DisassociateSim.Request req);

        Task<GetCreditCards.Response> GetCreditCards();

        /// <summary>
        /// GetPaypalRegisterUrl reuses the GetCreditCardRegistrationUrl types, so a change to those
        /// DTOs affects both card and Paypal registration.
        /// </summary>
        Task<GetCreditCardRegistrationUrl.Response> GetCreditCardRegisterUrl(GetCreditCardRegistrationUrl.Request req);
        Task<GetCreditCardRegistrationResult.Response> GetCreditCardRegisterResult(GetCreditCardRegistrationResult.Request req);
        Task<GetCreditCardRegistrationUrl.Response> GetPaypalRegisterUrl(GetCreditCardRegistrationUrl.Request req);

        Task DeleteCreditCard(DeleteCreditCard.Request req);

        /// <summary>
        /// GetSimList and GetSimNotAssociated take no parameters.
        /// </summary>
        Task<GetUserSimList.Response> GetSimList();

        Task<GetUserSimNotAssociated.Response> GetSimNotAssociated();

        Task<UpdateDefaultSim.Response> UpdateDefaultSim(UpdateDefaultSim.Request req);

        /// <summary>
        /// Each registration step below has its own request and response pair.
        /// </summary>
        Task<UserRegistrationData.Response> RegistrationInsertYourData(UserRegistrationData.Request req);

        Task<UserRegistrationSendSms.Response> RegistrationSmsRequest(UserRegistrationSendSms.Request req);

        Task<UserRegistrationPin.Response> RegistrationConfirmPhoneNumber(UserRegistrationPin.Request req);

        Task<UserRegistrationPassword.Response> RegistrationSetPassword(UserRegistrationPassword.Request req);

        Task<UserRegistrationCheckPwd.Response> RegistrationCheckPwd(UserRegistrationCheckPwd.Request req);

        /// <summary>
        /// The SIM association steps use separate DTO pairs, so any value linking the two must be
        /// carried in the second request.
        /// </summary>
        Task<UserSimAssocSendSms.Response> SimAssociationSendSms(UserSimAssocSendSms.Request req);

        Task<UserSimAssocCompleteProcess.Response> CompleteSimAssociation(UserSimAssocCompleteProcess.Request req);

        Task<GetPopupUpdate.Response> GetPopupUpdate();

        Task ExecPasswordChange(UserPasswordChange.Request req);

        #endregion Users

        #region Widgets

        /// <summary>
        /// Both widget calls share GetWidgetCounters.UnsecureRequest and Response. isTimeout is
        /// optional and defaults to false when omitted.
        /// </summary>
        Task<GetWidgetCounters.Response> GetWidgetCountersManual(GetWidgetCounters.UnsecureRequest req, bool isTimeout = false);
        Task<GetWidgetCounters.Response> GetWidgetCounters(GetWidgetCounters.UnsecureRequest req, bool isTimeout = false);
        #endregion Widgets

        #region PushNotification
        /// <summary>
        /// Each push-notification call returns a typed response, unlike RegisterNtfToken above,
        /// which returns a bare Task.
        /// </summary>
        Task<PushNotificationRegistrationToken.Response> RegistrationFirebaseToken(PushNotificationRegistrationToken.Request req);

        Task<PushNotificationConfirmReading.Response> ConfirmReadingPushNotification(PushNotificationConfirmReading.Request req);

        Task<PushNotificationDeleteToken.Response> DeleteFirebaseToken(PushNotificationDeleteToken.Request req);

        #endregion PushNotification

        #region Chat

        /// <summary>
        /// Returns a raw string rather than a DTO. isAuth defaults to false, so callers that omit
        /// it get the false case.
        /// </summary>
        Task<string> ExecGetUrlChat(ChatDto.Request req, bool isAuth = false);

        #endregion Chat

        #region NRM Migration Confluence #750


        /// <summary>
        /// Both migration queries take no parameters.
        /// </summary>
        Task<GlobalUserInfo.Response> IsMigrationAvailable();
        Task<MigrationDetails.Response> GetMigrationDetails();
        #endregion
        /// <summary>
        /// These notification-list members fully qualify their DTO types and take the notification
        /// id as a raw String.
        /// </summary>
        Task<Dtos.Notifications.GetNotificationList.Response> GetNotificationList();
        Task<Dtos.Notifications.ReadNotification.Response> ReadListNotification(String notificationId);
        Task<Dtos.Notifications.DeleteNotification.Response> DeleteListNotification(String notificationId);

        /// <summary>
        /// The only synchronous member. The tuple items are unnamed, so what Item1 and Item2 hold
        /// is fixed only by the implementation and must be kept in step with every caller.
        /// </summary>
        Tuple<String, String> GetCredentials();

        /// <summary>
        /// The wallet-sharing queries take the phone number as a raw string rather than a request
        /// DTO.
        /// </summary>
        Task<WalletSharingInfoButtonDto.Response> GetWalletSharingInfoButton(string phonenumber);

        Task<WalletSharingDetailDto.Response> GetWalletSharingDetail(string phonenumber);

        /// <summary>
        /// The main SIM and the array of WalletSharingSimObject are passed directly instead of
        /// wrapped in a request type.
        /// </summary>
        Task<WalletSharingConfermaConfigurazioneDto.Response> PostWalletSharingConfermaConfigurazione(string simPrincipale, WalletSharingSimObject[] listaSim);

        /// <summary>
        /// The GigaSpesa and GigaRegalo calls each pair a nested Request with its own Response.
        /// </summary>
        Task<GigaSpesaListaCooperativeDto.Response> GetGigaSpesaListaCooperative(GigaSpesaListaCooperativeDto.Request request);

        Task<GigaSpesaPopupDto.Response> PostGigaSpesaPopup(GigaSpesaPopupDto.Request request);

        Task<GigaSpesaActivationDto.Response> PostGigaSpesaActivation(GigaSpesaActivationDto.Request request);

        Task<GigaRegaloRegalaGiga.Response> PostGigaRegalo_regalaGiga(GigaRegaloRegalaGiga.Request request);

        Task<GigaRegaloCheckNumero.Response> GetGigaRegalo_checkNumero(GigaRegaloCheckNumero.Request request);

        Task<GigaRegaloTestiSezione.Response> GetGigaRegalo_testiSezione(GigaRegaloTestiSezione.Request request);

        /// <summary>
        /// Takes no request and returns RemoveAccountPopupDto.Response.
        /// </summary>
        Task<RemoveAccountPopupDto.Response> GetRemoveAccountPopup();

        Task<RemoveAccountConfirmationDto.Response> PostRemoveAccountConfirmation(RemoveAccountConfirmationDto.Request request);

        /// <summary>
        /// Takes an ESimDto.Request and returns an ESimDto.Response.
        /// </summary>
        Task<ESimDto.Response> GetEsimParam(ESimDto.Request req);
    }
}
