using System;
using System.Linq;

using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Login.UserLogin;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;

using ZalraLin.RenlaRia.Shared.Common.Constants;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite;
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
	/// <summary>
	/// Business logic layer for login information.
	/// </summary>
	public class LoginInfoLogic : BaseLogic<LoginInfo, ILoginInfoRepository, IRenlaRiaServices>
	{

		/// <summary>
		/// The instance of this class.
		/// </summary>
		private static readonly Lazy<LoginInfoLogic> instance = new Lazy<LoginInfoLogic>(() => new LoginInfoLogic());

		/// <summary>
		/// Gets the instance of the class.
		/// </summary>
		public static LoginInfoLogic Instance
		{
			get
			{
				return instance.Value;
			}
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		private LoginInfoLogic() : this(InterfacesResolver.Resolve<IRenlaRiaServices>(), (ILoginInfoRepository)new LoginInfoRepository()) { }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="remoteService">Remote service.</param>
		/// <param name="localService">Local service.</param>
		protected LoginInfoLogic(IRenlaRiaServices remoteService, ILoginInfoRepository localService) : base(remoteService, localService) { }

		public override bool Add(LoginInfo entity)
		{
			bool success = base.Add(entity);
			LoginInfoNumberLogic.Instance.RemoveAll();
			if (success && entity.PhoneNumbers.Count() > 0)
			{
				success = LoginInfoNumberLogic.Instance.Add(entity.PhoneNumbers);
				if (!success)
				{
					base.RemoveAll();
				}
			}
			return success;
		}

		/// <summary>
		/// Fills the local database.
		/// </summary>
		/// <param name="dto">Dto from server.</param>
		public void SyncLocalData(Response dto)
		{
			if (UserLoginResponseIsOk(dto))
			{
				LoginInfo loginInfo = LoginInfo.Create(dto);
				RemoveAll();
				Add(loginInfo);
				PreferencesHandler.Set(Strings.PREF_KEY_CF, dto.Cf != null ? dto.Cf : "");
				if (!string.IsNullOrEmpty(dto.DefaultNumber) && string.IsNullOrEmpty(DefaultNumber))
				{
					SetDefaultNumber(dto.DefaultNumber);
				}
				SetIsImpersonated(dto.IsImpersonated);
			}
		}

		private bool UserLoginResponseIsOk(Response dto) => dto != null;
	}
}
