using System;
using System.Linq;

using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Login.UserLogin;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Utils;

using ZalraLin.RenlaRia.Shared.Common.Constants;
using ZalraLin.RenlaRia.Common.Models;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
	/// <summary>
	/// Business logic layer for login information.
	/// </summary>
	public class LoginInfoLogic : BaseLogic<LoginInfo>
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
		private LoginInfoLogic() { }

		/// <summary>
		/// Saving login info also replaces all stored phone numbers. The number table is cleared,
		/// then refilled from entity.PhoneNumbers; an empty collection leaves it empty.
		/// </summary>
		public override void Add(LoginInfo entity)
		{
			base.Add(entity);
			LoginInfoNumberLogic.Instance.RemoveAll();
			if (entity.PhoneNumbers.Count() > 0)
			{
				LoginInfoNumberLogic.Instance.Add(entity.PhoneNumbers);
			}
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
				// Clearing first keeps a single LoginInfo row.
				RemoveAll();
				Add(loginInfo);
				// The CF must be stored before DefaultNumber is read or set, because both build
				// their key from it. Null is stored as an empty string.
				PreferencesHandler.Set(Strings.PREF_KEY_CF, dto.Cf != null ? dto.Cf : "");
				// The server default is applied only when none is stored for this CF, so a locally
				// chosen default survives a new login.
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
