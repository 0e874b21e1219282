using System;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;

using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite;
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
	/// <summary>
	/// Business logic layer for login information phone numbers.
	/// </summary>
	public class LoginInfoNumberLogic : BaseLogic<LoginInfoNumber, ILoginInfoNumberRepository, IRenlaRiaServices>
	{

		/// <summary>
		/// The instance of this class.
		/// </summary>
		private static readonly Lazy<LoginInfoNumberLogic> instance = new Lazy<LoginInfoNumberLogic>(() => new LoginInfoNumberLogic());

		/// <summary>
		/// Gets the instance of the class.
		/// </summary>
		public static LoginInfoNumberLogic Instance
		{
			get
			{
				return instance.Value;
			}
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		private LoginInfoNumberLogic() : this(InterfacesResolver.Resolve<IRenlaRiaServices>(), (ILoginInfoNumberRepository)new LoginInfoNumberRepository()) { }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="remoteService">Remote service.</param>
		/// <param name="localService">Local service.</param>
		protected LoginInfoNumberLogic(IRenlaRiaServices remoteService, ILoginInfoNumberRepository localService) : base(remoteService, localService) { }
	}
}
