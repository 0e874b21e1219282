using System;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Utils;

using ZalraLin.RenlaRia.Common.Models;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
	/// <summary>
	/// Business logic layer for login information phone numbers.
	/// </summary>
	public class LoginInfoNumberLogic : BaseLogic<LoginInfoNumber>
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
			// Lazy with its default mode builds the instance once, thread-safely, on first access,
			// so every caller shares the same object.
			get
			{
				return instance.Value;
			}
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		private LoginInfoNumberLogic() { }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="remoteService">Remote service.</param>
		/// <param name="localService">Local service.</param>
			}
}
