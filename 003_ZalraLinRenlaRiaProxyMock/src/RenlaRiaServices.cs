/*
 * Stands in for the remote service layer by subclassing the shared base service class and changing
 * what several calls return. Some overrides call the base method and then overwrite or randomize
 * response fields. Others skip the request body and issue a plain GET to a fixed endpoint through
 * a handler and client created per call. Each call makes its own Random, so repeated calls give
 * varying flags, counters, delays and occasional exceptions. Login is the one override that stores
 * credentials and a token on the base instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Proxy.Mock.Properties;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxy.RestServices;
using ZalraLin.RenlaRia.Common.Proxies.Dtos;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Home;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Login;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Purchases;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Store;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.TrafficCosts;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Users;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Widgets;
using static System.String;

namespace ZalraLin.RenlaRia.Proxy.Mock
{
	public class RenlaRiaServices : BaseRenlaRiaServices, IRenlaRiaServices
	{
		protected override string BaseAddress => Resources.SERVICES_BASE_ADDRESS;
		protected override string RootEndPoint => Resources.SERVICES_ROOT_END_POINT;
		protected override string Versioning => "";
		protected override string SecurePath => "";
		/// <summary>
		/// Pool of six names used only by GetAvailablePromotions; its length bounds the random
		/// index and half of it (3) is the tariff-plan threshold.
		/// </summary>
		private readonly string[] promotionsName = {
			"Chiama tutti large",
			"Vivi tutti Bici",
			"Web 3 Giga",
			"Tutto 10 euro",
			"Amiamo RenlaRia",
			"Are you kidding me?"
		};

		public RenlaRiaServices(string username, string password, Action<UserLogin.Response> saveAction)
			: base(username, password, saveAction) {
        }

        public RenlaRiaServices(string username, string password, Action<UserLogin.Response> saveAction, IDeviceHandler deviceHandler, IProxyHandler proxyHandler) :
            base(username, password, saveAction, deviceHandler, proxyHandler) {
        }


        /// <summary>
        /// The request is not sent: a plain GET to the login endpoint supplies the response, and
        /// the request only provides the credentials stored afterwards.
        /// </summary>
        public override async Task<UserLogin.Response> ExecUserLogin(UserLogin.Request req)
		{
            // The client is created from this handler and disposed first, since its using block is
            // nested inside the handler's.
            using (var handler = this.CreateHandler(false))
            {
                using (var client = await this.CreateClient(handler, false, false))
                {
                    var ris = await client.GetAsync<UserLogin.Response>(this.GetFullEndPoint("login", false));
                    // Overwritten before SetToken below, so the stored token lifetime is always
                    // 36000 whatever the endpoint returned.
                    ris.ExpiresIn = 36000;


                    // Next(100) yields 0..99, so r <= 50 covers 51 of 100 values and a password
                    // change is demanded slightly more than half the time.
                    var r = new Random().Next(100);
                    ris.ChangePasswordRequired = r <= 50 ? true : false;

                    // Credentials and token are saved on the base only after the response arrives,
                    // so a failed GET leaves the previous ones in place.
                    this.SetCredential(req.Username, req.Password);
                    this.SetToken(ris.TokenAuthentication, ris.ExpiresIn);
                    return ris;
                }
            }
		}

		public override async Task<GetApps.Response> GetStoreApps()
		{
			var ris = await base.GetStoreApps();

			// Only the first two apps of the first category get a store link; an empty list or
			// category returns the base result unchanged.
			if (ris.List.Count() > 0)
			{
				var cat0 = ris.List.First();
				// Case-insensitive comparison of the platform name, so "Android" or "ANDROID" also
				// selects the package identifiers.
				var isAndroid = Compare(this.DeviceHandler.GetPlatformName().ToString(), "android", StringComparison.CurrentCultureIgnoreCase) == 0;

				if (cat0.Apps.Count() > 0)
				{
					var app0 = cat0.Apps.First();

					if (isAndroid)
						app0.StoreLink = "com.whatsapp";
					else
						app0.StoreLink = "link ios";

					if (cat0.Apps.Count() > 1)
					{
						app0 = cat0.Apps.ElementAt(1);
						if (isAndroid)
							app0.StoreLink = "com.shazam.android";
						else
							app0.StoreLink = "link ios";
					}
				}
			}
			return ris;
		}

		public override async Task<GetHomeInfo.Response> GetHome(GetHomeInfo.Request req)
		{
			var ris = await base.GetHome(req);
			// One draw drives both outcomes: for example r = 40 marks the data invalid and, being
			// even, also drops the banner, while r = 71 keeps both.
			var r = new Random().Next(100);

			ris.InvalidData = r <= 50 ? true : false;

			if (r % 2 == 0)
				ris.Banner = null;


			return ris;
		}

		public override async Task<GetAvailablePromotions.Response> GetAvailablePromotions(GetAvailablePromotions.Request req)
		{
			var ris = await base.GetAvailablePromotions(req);

			var r = new Random();

			foreach (var page in ris.Pages)
			{
				foreach (var prom in page.Promotions)
				{
					// inc is 0..5. Even values (0, 2, 4) attach the first inc names, so inc = 0
					// sets HasIncompatiblePromos with an empty array.
					var inc = r.Next(promotionsName.Length);
					var inca = inc % 2;
					if (inca == 0)
					{
						prom.IncompatiblePromos = promotionsName.Take(inc).Select(e => new IncompatiblePromoDto {
							Name = e
						}).ToArray();
						prom.HasIncompatiblePromos = true;
					}
					else
					{
						// Odd values: 3 and 5 reach the threshold of 6 / 2 = 3 and flag the tariff
						// plan, while 1 leaves that flag as the base returned it.
						if (inc >= (promotionsName.Count() / 2))
							prom.HasIncompatibleTariffPlan = true;

						prom.HasIncompatiblePromos = false;
						prom.IncompatiblePromos = new IncompatiblePromoDto[] { };
					}

					// Adds 10 ms per promotion, so a response with 20 promotions takes at least
					// 200 ms extra.
					await Task.Delay(10);
				}
			}
			return ris;
		}

		public override async Task<GetPromotionDetails.Response> GetPromotionDetails(GetPromotionDetails.Request req)
		{
			var ris = await base.GetPromotionDetails(req);

			var r = new Random().Next(100);
			ris.TariffsDetails = "Dettaglio tariffa : " + ris.FullDescription;

			// r is 0..99: 0..33 clears similar promotions with no extra details, 34..66 adds other
			// details, and 67..99 keeps the base similar promotions.
			if (r <= 33)
			{
				ris.HasOtherDetails = false;
				ris.SimilarPromotions = new AvailablePromotionDto[] { };
			}
			else if (r <= 66)
			{
				ris.HasOtherDetails = true;
				ris.OtherDetails = "Altri Dettagli : " + ris.FullDescription;
				ris.SimilarPromotions = new AvailablePromotionDto[] { };
			}
			else
			{
				ris.HasOtherDetails = false;
			}

			return ris;
		}

		public override async Task<GetSimPurchaseInfo.Response> GetSimPurchaseInfo(GetSimPurchaseInfo.Request req, bool isAuth)
		{
			var obj = await base.GetSimPurchaseInfo(req, isAuth);

			// r is 0..19 and doubles as the reported limit, so IsLimitExceeded is true exactly
			// when LimitValue is 10 or less (11 of 20 draws).
			var r = new Random().Next(20);
			obj.IsLimitExceeded = r <= 10;

			obj.LimitValue = r;

			return obj;
		}

		public override async Task<GetOnlineRechargeInfo.Response> GetOnlineRechargeInfo(GetOnlineRechargeInfo.Request req)
		{
			// The 600 ms wait comes before the base call, so every online recharge info request
			// takes at least that long.
			await Task.Delay(600);
			var obj = await base.GetOnlineRechargeInfo(req);

			return obj;
		}

		public override async Task<DoFastRecharge.Response> DoFastRecharge(DoFastRecharge.Request req)
		{
			await Task.Delay(600);
			var obj = await base.DoFastRecharge(req);
			return obj;
		}

		public override async Task<UserRegistrationData.Response> RegistrationInsertYourData(UserRegistrationData.Request req)
		{
            using (var handler = this.CreateHandler(false))
            {
                using (var client = await this.CreateClient(handler, false, false))
                {
					// The registration steps below ignore their request and read a canned response
					// from a fixed path through the same handler and client pattern as login.
					var ris = await client.GetAsync<UserRegistrationData.Response>(GetFullEndPoint("users/registration/step1/p1verifyNumber", false));
					return ris;
				}
            }
		}

		public override async Task<UserRegistrationCheckPwd.Response> RegistrationCheckPwd(UserRegistrationCheckPwd.Request req)
		{
			var obj = await base.RegistrationCheckPwd(req);
			obj.Strength = CheckStrength(req.Password);

			return obj;
		}

		public override async Task<UserRegistrationPin.Response> RegistrationConfirmPhoneNumber(UserRegistrationPin.Request req)
		{
			{
                using (var handler = this.CreateHandler(false))
                {
                    using (var client = await this.CreateClient(handler, false, false))
                    {
                        var ris = await client.GetAsync<UserRegistrationPin.Response>(GetFullEndPoint("users/registration/step2", false));
                        return ris;
                    }
                }
            }
		}

		public override async Task<UserRegistrationPassword.Response> RegistrationSetPassword(UserRegistrationPassword.Request req)
		{
			{
                using (var handler = this.CreateHandler(false))
                {
                    using (var client = await this.CreateClient(handler, false, false))
                    {
                        var ris = await client.GetAsync<UserRegistrationPassword.Response>(GetFullEndPoint("users/registration/step3", false));
                        return ris;
                    }
                }
            }
		}

		public override async Task<UserRegistrationSendSms.Response> RegistrationSmsRequest(UserRegistrationSendSms.Request req)
		{
			{
                using (var handler = this.CreateHandler(false))
                {
                    using (var client = await this.CreateClient(handler, false, false))
                    {
                        var ris = await client.GetAsync<UserRegistrationSendSms.Response>(GetFullEndPoint("users/registration/step2/sendSms", false));
                        return ris;
                    }
                }
            }
		}

		public override async Task<DoOnlineRecharge.Response> StartOnlineRechargeStandard(DoOnlineRecharge.Request req)
		{
            using (var handler = this.CreateHandler(false))
            {
                using (var client = await this.CreateClient(handler, false, false))
                {
                    var ris = await client.GetAsync<DoOnlineRecharge.Response>(GetFullEndPoint("recharge/online/execute", false));
                    return ris;
                }
            }
        }

		public override async Task<GetTrafficCostsChannelDetail.Response> GetTrafficCostsChannelDetail(GetTrafficCostsChannelDetail.Request req)
		{
            using (var handler = this.CreateHandler(false))
            {
                using (var client = await this.CreateClient(handler, false, false))
                {
                    // Unlike the other direct GETs this passes true to GetFullEndPoint, and the
                    // channel type is appended as a last path segment, e.g. ".../channels_v1/"
                    // followed by its string value.
                    var ris = await client.GetAsync<GetTrafficCostsChannelDetail.Response>(GetFullEndPoint("trafficCosts/details/channels_v1", true) + $"/{req.ChannelType}");
                    return ris;  
                }
            }

        }

		public override async Task<GetWidgetCounters.Response> GetWidgetCounters(GetWidgetCounters.UnsecureRequest req, bool isTimeout = false)
		{
			var o = await base.GetWidgetCounters(req, isTimeout);

			var r = new Random();
			// rr is drawn before the balance and counters, so all values come from the same Random
			// sequence.
			var rr = r.Next(100);

			var isOk = rr <= 70;

			// Balance and counters are randomized even when the call then throws; each counter's
			// right label shows its new value (0..99).
			o.Balance.Value = r.Next(1000).ToString();
			foreach (var row in o.Counters)
			{
				row.CounterInfo.Value = r.Next(100);
				row.CounterInfo.RightLabel = row.CounterInfo.Value.ToString();
			}

			// rr 0..70 returns normally; 71..84 throws a login error with HTTP 401 as its code;
			// 85..99 throws a widget error with code 0.
			if (!isOk)
			{
				if(rr >= 85)
					throw new RenlaRiaServicesException<GetWidgetCounters.Response>(new BaseRenlaRiaResponse<GetWidgetCounters.Response> { ReturnErrorCode = 0, ReturnMessage = "Errore numero repsonse widget",  Data = new GetWidgetCounters.Response() });
				
				throw new RenlaRiaServicesException<UserLogin.Response>(new BaseRenlaRiaResponse<UserLogin.Response>
				{
					ReturnErrorCode = (int)System.Net.HttpStatusCode.Unauthorized,
					ReturnMessage = "Errore di login",
					Data = new UserLogin.Response()
				});
			}

			return o;
		}

		/// <summary>
		/// Scores by length only: an empty password gives 0, one to three characters give 1, and
		/// longer ones get a random score from 1 to 4 because the upper bound of Next is exclusive.
		/// </summary>
		public int CheckStrength(string password)
		{
			if (password.Length < 1)
				return 0;
			if (password.Length < 4)
				return 1;

			Random r = new Random();
			return r.Next(1, 5);
		}
	}
}
