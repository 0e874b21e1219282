/*
 * Caches balance responses by phone number. GetBalanceAsync asks the remote service, stores the
 * reply tagged with the number, and then answers from the local list. A failed request therefore
 * still yields whatever was stored for that number earlier.
 */
using System;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.TrafficCosts.GetBalance;
using ZalraLin.RenlaRia.Common.Models;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
	public class BalanceLogic : BaseLogic<Response>
	{
		private static readonly Lazy<BalanceLogic> instance =
			new Lazy<BalanceLogic>(() => new BalanceLogic(), true);
		public static BalanceLogic Instance
		{
			get
			{
				return (instance == null || instance.Value == null) ? null : instance.Value;
			}
		}

		private BalanceLogic() { }

		public async Task<Response> GetBalanceAsync(UserSim sim) => await GetBalanceAsync(sim.PhoneNumber);

		public async Task<Response> GetBalanceAsync(string phoneNumber)
		{
			try
			{
				var response = await RemoteDataService.GetBalance(Request.Create(phoneNumber));
				SyncLocalData(response, phoneNumber);
			}
			catch (Exception) { }
			return GetLocalBalance(phoneNumber);
		}

		public Response GetLocalBalance(UserSim sim) => GetLocalBalance(sim.PhoneNumber);

		public Response GetLocalBalance(string phoneNumber) => objList.Find(r => r.Sim == phoneNumber);

		public bool RemoveBy(string phoneNumber) => objList.RemoveAll(r => r.Sim == phoneNumber) > 0;

		/// <summary>
		/// Removing the number's old entries before adding keeps repeated syncs from piling up
		/// duplicates. Sim is overwritten so that lookups by phone number find this response.
		/// </summary>
		public void SyncLocalData(Response response, string phoneNumber)
		{
			RemoveBy(phoneNumber);
			response.Sim = phoneNumber;
			objList.Add(response);
		}
	}
}
