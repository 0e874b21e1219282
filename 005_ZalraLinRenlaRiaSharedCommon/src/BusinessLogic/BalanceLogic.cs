using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using System;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.TrafficCosts.GetBalance;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite;
using ZalraLin.RenlaRia.Shared.Common.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using System.Runtime.CompilerServices;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
	public class BalanceLogic : BaseLogic<Balance, IBalanceRepository, IRenlaRiaServices>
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

		private BalanceLogic() : this(InterfacesResolver.Resolve<IRenlaRiaServices>(), new BalanceRepository()) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="T:ZalraLin.RenlaRia.Shared.Common.BusinessLogic.BalanceLogic"/> class.
		/// Most relevant constructor.
		/// </summary>
		/// <param name="remoteService">Remote service to use.</param>
		/// <param name="localService">Local service to use.</param>
		protected BalanceLogic(IRenlaRiaServices remoteService, IBalanceRepository localService) : base(remoteService, localService)	{}

		public async Task<IEnumerable<Balance>> GetBalanceAsync(UserSim sim) => await GetBalanceAsync(sim.PhoneNumber);

		public async Task<IEnumerable<Balance>> GetBalanceAsync(string phoneNumber)
		{
			try
			{
				var response = await RemoteDataService.GetBalance(Request.Create(phoneNumber));
				SyncLocalData(response, phoneNumber);
			}
			catch (Exception) { }
			return GetLocalBalance(phoneNumber);
		}

		public IEnumerable<Balance> GetLocalBalance(UserSim sim) => GetLocalBalance(sim.PhoneNumber);

		public IEnumerable<Balance> GetLocalBalance(string phoneNumber) => LocalDataService.FindByPhoneNumber(phoneNumber);

		public bool RemoveBy(string phoneNumber) => LocalDataService.DeleteByPhoneNumber(phoneNumber);

		public void SyncLocalData(Response response, string phoneNumber)
		{
			RemoveBy(phoneNumber);
			Add(Balance.Create(response, phoneNumber));
		}
	}
}
