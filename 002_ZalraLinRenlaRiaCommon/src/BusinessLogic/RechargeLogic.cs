/*
 * Starts the recharge flows (PIN, online by card or PayPal, fast, and automatic registration) by
 * building request DTOs and calling IRenlaRiaServices. Analytics events are logged through the
 * inherited AnalyticsLogic. The PIN, fast and online-result calls refresh the user SIM list
 * afterwards, and that refresh never throws. The step-logging methods only forward to
 * AnalyticsHandler.
 */
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Users;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    public class RechargeLogic : AnalyticsLogic
    {
        public static RechargeLogic Instance { get => instance.Value; }
        /// <summary>
        /// Resolved on every access rather than cached.
        /// </summary>
        protected IRenlaRiaServices RenlaRiaServices {  get => InterfacesResolver.Resolve<IRenlaRiaServices>(); }

        /// <summary>
        /// Exceptions from the service propagate; the SIM sync and the two analytics events run
        /// only when the recharge call returns.
        /// </summary>
        public virtual async Task<DoPinRecharge.Response> ExecPinRecharge(string phoneNumber, string pin)
        {
            var Request = DoPinRecharge.Request.Create(FixPhoneNumber(phoneNumber), pin);
            var result = await RenlaRiaServices.DoPinRecharge(Request);
            await SyncUserSimList();
            LogAnalyticsEvent(() => AnalyticsHandler.LogRechargeExecution("pin"));
            LogAnalyticsEvent(() => AnalyticsHandler.LogRechargeExecution("RicPin_Step2"));
            return result;
        }

        /// <summary>
        /// The phone number is normalised by FixPhoneNumber. The response is returned without
        /// syncing SIMs or logging, which GetOnlineRechargeResult does.
        /// </summary>
        public virtual async Task<DoOnlineRecharge.Response> ExecOnlineRecharge(string phoneNumber, string RechargeAmount, bool flagSalvaCarta)
        {
            var Request = DoOnlineRecharge.Request.Create(FixPhoneNumber(phoneNumber), RechargeAmount, flagSalvaCarta);
            return await RenlaRiaServices.StartOnlineRechargeStandard(Request);
        }

        public virtual async Task<DoOnlineRecharge.Response> ExecPaypalOnlineRecharge(string phoneNumber, string RechargeAmount, bool flagSalvaCarta)
        {
            var Request = DoOnlineRecharge.Request.Create(FixPhoneNumber(phoneNumber), RechargeAmount, flagSalvaCarta);
            return await RenlaRiaServices.StartOnlineRechargePaypal(Request);
        }

        /// <summary>
        /// Passes phone number, threshold and amount unchanged; server errors are reported and null
        /// is returned.
        /// </summary>
        public virtual async Task<GetCreditCardRegistrationUrl.Response> ExecCreditCardAutomaticRecharge(string phoneNumber, string threshold, string amount)
        {
            try
            {
                var Request = GetCreditCardRegistrationUrl.Request.Create(phoneNumber, threshold, amount);
                return await RenlaRiaServices.GetCreditCardRegisterUrl(Request);
            }
            catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex);
                return null;
            }
        }

        /// <summary>
        /// Same request type as the card flow, sent to the PayPal registration call; errors are
        /// reported and null is returned.
        /// </summary>
        public virtual async Task<GetCreditCardRegistrationUrl.Response> ExecPaypalAutomaticRecharge(string phoneNumber, string threshold, string amount)
        {
            try
            {
                var Request = GetCreditCardRegistrationUrl.Request.Create(phoneNumber, threshold, amount);
                return await RenlaRiaServices.GetPaypalRegisterUrl(Request);
            }
            catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex);
                return null;
            }
        }

        /// <summary>
        /// Logs the amount value when present; exceptions from the service propagate.
        /// </summary>
        public virtual async Task<GetOnlineRechargeInfo.Response> GetOnlineRechargeResult(int paymentId)
        {
            var Request = GetOnlineRechargeInfo.Request.Create(paymentId);
            var result = await RenlaRiaServices.GetOnlineRechargeInfo(Request);
            await SyncUserSimList();
            LogAnalyticsEvent(() => AnalyticsHandler.LogRechargeExecution("online", result.Amount?.Value));
            return result;
        }

        public virtual async Task<GetCreditCardRegistrationResult.Response> GetAutomaticRechargeResult(string paymentId)
        {
            try
            {
                var Request = GetCreditCardRegistrationResult.Request.Create(paymentId);
                return await RenlaRiaServices.GetCreditCardRegisterResult(Request);
            }
            catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex);
                return null;
            }
        }

        /// <summary>
        /// The phone number is sent as given, not through FixPhoneNumber. After the call returns,
        /// the SIM list is resynced and two events are logged.
        /// </summary>
        public virtual async Task<DoFastRecharge.Response> ExecFastRecharge(string phoneNumber, string contractId, string RechargeAmount)
        {
            var result = await RenlaRiaServices.DoFastRecharge(DoFastRecharge.Request.Create(phoneNumber, contractId, RechargeAmount));
            await SyncUserSimList();
            LogAnalyticsEvent(() => AnalyticsHandler.LogRechargeExecution("fast", result.Amount?.Value));
            LogAnalyticsEvent(() => AnalyticsHandler.LogRechargeExecution("RicFac_Step2"));
            return result;
        }

        public virtual async Task<DoFastRechargeActivateAndRegister.Response> FastRechargeActivateAndRegister(int paymentId, string tokenId)
        {
            return await RenlaRiaServices.DoFastRechargeActivateAndRegister(DoFastRechargeActivateAndRegister.Request.Create(paymentId, tokenId));
        }

        public virtual async Task<GetRechargeCardPrivacy.Response> GetCardPrivacyDescription()
        {
            return await RenlaRiaServices.GetRechargeCardPrivacy();
        }

        public void LogAnalyticsRechargeOnlineStep1()
        {
            LogAnalyticsEvent(() => AnalyticsHandler.RicOnlineStep1());
        }

        public void LogAnalyticsRechargeOnlineStep2()
        {
            LogAnalyticsEvent(() => AnalyticsHandler.RicOnlineStep2());
        }

        public void LogAnalyticsRechargePINStep1()
        {
            LogAnalyticsEvent(() => AnalyticsHandler.RicPinStep1());
        }

        public void LogAnalyticsRechargePINStep2()
        {
            LogAnalyticsEvent(() => AnalyticsHandler.RicPinStep2());
        }

        public void LogAnalyticsRechargeFacStep1()
        {
            LogAnalyticsEvent(() => AnalyticsHandler.RicFacStep1());
        }

        public void LogAnalyticsRechargeFacStep2()
        {
            LogAnalyticsEvent(() => AnalyticsHandler.RicFacStep2());
        }

        /// <summary>
        /// Removes a leading 0039 or +39, then every space. Example: "+39 333 1234567" becomes "
        /// 333 1234567" and then "3331234567". With a leading space, " +39 333" only loses its
        /// spaces and gives "+39333", because the prefix must be at the very start.
        /// </summary>
        string FixPhoneNumber(string phoneNumber)
        {
            var regex = new System.Text.RegularExpressions.Regex("(^(0039|\\+39))");
            return regex.Replace(phoneNumber, String.Empty).Replace(" ", String.Empty);
        }

        /// <summary>
        /// Errors from the sync are swallowed, so a completed recharge is still returned to the
        /// caller.
        /// </summary>
        async Task SyncUserSimList()
        {
            try
            {
                await UserSimLogic.Instance.SyncLocalData();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Lazy singleton backing Instance.
        /// </summary>
        private static readonly Lazy<RechargeLogic> instance = new Lazy<RechargeLogic>(() => new RechargeLogic());

    }
}
