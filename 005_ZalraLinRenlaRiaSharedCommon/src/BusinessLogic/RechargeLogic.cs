/*
 * Wraps the remote recharge service calls for PIN, fast and online top-ups, building each request
 * DTO from the caller's arguments and returning the service response unchanged. Calls that
 * complete a top-up (PIN, fast, and reading an online recharge's result) then await a resync of
 * the user's SIM list through UserSimLogic before logging analytics events, so the caller's await
 * covers that sync too. Starting an online recharge, checking or activating fast recharge and
 * fetching card privacy text only forward to the service. Phone numbers for PIN and online
 * requests are normalized by FixPhoneNumber first; the fast recharge number is sent as given.
 */
using System;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges.DoPinRecharge;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
    public class RechargeLogic : AnalyticsLogic
    {
        /// <summary>
        /// Resolved through InterfacesResolver on every access rather than cached, so the
        /// registered implementation is looked up at call time.
        /// </summary>
        protected IRenlaRiaServices RenlaRiaServices { get { return InterfacesResolver.Resolve<IRenlaRiaServices>(); } }
        /// <summary>
        /// The Lazy wrapper builds the shared instance on the first read of Instance.
        /// </summary>
        private static readonly Lazy<RechargeLogic> instance = new Lazy<RechargeLogic>(() => new RechargeLogic());
        public static RechargeLogic Instance { get { return instance.Value; } }

        //Recharge
        public virtual async Task<GeneralPurposesUtils.Proxies.Dtos.Recharges.DoPinRecharge.Response> ExecPinRecharge(string phoneNumber, string pin)
        {
            
            GeneralPurposesUtils.Proxies.Dtos.Recharges.DoPinRecharge.Response result = await RenlaRiaServices.DoPinRecharge(
                GeneralPurposesUtils.Proxies.Dtos.Recharges.DoPinRecharge.Request.Create(FixPhoneNumber(phoneNumber), pin));
            // The sync runs only after the service call returns; if it throws, the exception
            // propagates and the recharge result is not returned.
            await SyncUserSimLIst();
			// PIN recharge logs no amount, only the method name and a step marker.
			LogAnalyticsEvent(() => AnalyticsHandler.LogTopUpExecution("pin", null));
			LogAnalyticsEvent(() => AnalyticsHandler.LogTopUpExecution("RicPin_Step2", null));
			return result;
        }

		public virtual async Task<GeneralPurposesUtils.Proxies.Dtos.Recharges.DoFastRecharge.Response> ExecFastRecharge(string phoneNumber, string contractId, string topUpAmount)
		{
			var result = await RenlaRiaServices.DoFastRecharge(GeneralPurposesUtils.Proxies.Dtos.Recharges.DoFastRecharge.Request.Create(phoneNumber, contractId, topUpAmount));
			await SyncUserSimLIst();
			// The null-conditional passes a null amount when the response carries no Amount.
			LogAnalyticsEvent(() => AnalyticsHandler.LogTopUpExecution("fast", result.Amount?.Value));
			LogAnalyticsEvent(() => AnalyticsHandler.LogTopUpExecution("RicFac_Step2", null));
			return result;
		}

		public virtual async Task<GeneralPurposesUtils.Proxies.Dtos.Recharges.DoOnlineRecharge.Response> ExecOnlineRecharge(string phoneNumber, string topUpAmount)
		{
			// Only starts the payment; sync and analytics happen later, when the outcome is read
			// through GetOnlineRechargeResult.
			GeneralPurposesUtils.Proxies.Dtos.Recharges.DoOnlineRecharge.Response result = await RenlaRiaServices.StartOnlineRecharge(GeneralPurposesUtils.Proxies.Dtos.Recharges.DoOnlineRecharge.Request.Create(FixPhoneNumber(phoneNumber), topUpAmount));
			return result;
		}

		public virtual async Task<GeneralPurposesUtils.Proxies.Dtos.Recharges.GetOnlineRechargeInfo.Response> GetOnlineRechargeResult(int paymentId)
		{
			var result = await RenlaRiaServices.GetOnlineRechargeInfo(GeneralPurposesUtils.Proxies.Dtos.Recharges.GetOnlineRechargeInfo.Request.Create(paymentId));
			await SyncUserSimLIst();
			LogAnalyticsEvent(() => AnalyticsHandler.LogTopUpExecution("online", result.Amount?.Value));
			return result;

		}

		public virtual async Task<GeneralPurposesUtils.Proxies.Dtos.Recharges.GetFastRechargeVerify.Response> IsFastRechargeActive(int paymentId)
		{
			GeneralPurposesUtils.Proxies.Dtos.Recharges.GetFastRechargeVerify.Response result = await RenlaRiaServices.IsFastRechargeActive(
				GeneralPurposesUtils.Proxies.Dtos.Recharges.GetFastRechargeVerify.Request.Create(paymentId)
			);
			return result;
		}

		public virtual async Task<GeneralPurposesUtils.Proxies.Dtos.Recharges.DoFastRechargeActivate.Response> FastRechargeActivate(int paymentId)
		{
			var result = await RenlaRiaServices.DoFastRechargeActivate(
				GeneralPurposesUtils.Proxies.Dtos.Recharges.DoFastRechargeActivate.Request.Create(paymentId)
			);
			return result;
		}

		/// <summary>
		/// Same as FastRechargeActivate but also sends tokenId with the payment id.
		/// </summary>
		public virtual async Task<GeneralPurposesUtils.Proxies.Dtos.Recharges.DoFastRechargeActivateAndRegister.Response> FastRechargeActivateAndRegister(int paymentId, string tokenId)
		{
			var result = await RenlaRiaServices.DoFastRechargeActivateAndRegister(
				GeneralPurposesUtils.Proxies.Dtos.Recharges.DoFastRechargeActivateAndRegister.Request.Create(paymentId, tokenId)
			);
			return result;
		}
		public virtual async Task<GeneralPurposesUtils.Proxies.Dtos.Recharges.GetRechargeCardPrivacy.Response> GetCardPrivacyDescription()
		{
			GeneralPurposesUtils.Proxies.Dtos.Recharges.GetRechargeCardPrivacy.Response result = await RenlaRiaServices.GetRechargeCardPrivacy();
			return result;
		}

		public void LogAnalyticsRechargeOnlineStep1()
		{
			// The step loggers let callers record recharge steps without calling AnalyticsHandler
			// directly; each goes through LogAnalyticsEvent.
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
		public void LogAnalyticsRechargeFacStep1() { LogAnalyticsEvent(() => AnalyticsHandler.RicFacStep1()); }
		public void LogAnalyticsRechargeFacStep2() { LogAnalyticsEvent(() => AnalyticsHandler.RicFacStep2()); }

		/// <summary>
		/// Example: "+39 333 1234567" loses the leading "+39" to give " 333 1234567", then spaces
		/// are removed to give "3331234567". The pattern is anchored at the start, so a prefix
		/// preceded by a space is not removed, and only spaces are stripped, not other separators.
		/// A null phoneNumber makes Regex.Replace throw.
		/// </summary>
		private string FixPhoneNumber(string phoneNumber)
		{
			var removeSimNumber = new Regex("(^(0039|\\+39))");
			var intermediatePhoneNumberString = removeSimNumber.Replace(phoneNumber, string.Empty);
			var normalizedPhoneNumberString = intermediatePhoneNumberString.Replace(" ", string.Empty);
			return normalizedPhoneNumberString;
		}

        /// <summary>
        /// Awaited by each method that completes a top-up, after its service call.
        /// </summary>
        async Task SyncUserSimLIst()
        {
			await UserSimLogic.Instance.SyncLocalData();
        }

	
    }
}
