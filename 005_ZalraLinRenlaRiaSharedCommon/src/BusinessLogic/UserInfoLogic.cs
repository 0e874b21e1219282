/*
 * Coordinates the signed-in user's profile data. It fetches the profile from the remote service
 * and spreads it across several per-entity logic singletons, and it assembles a UserInfo from
 * those local stores. It also runs username and password recovery or change requests. Services and
 * handlers are resolved on each access rather than held. The password methods update stored
 * credentials only after the server call returns, and they route failures to ExceptionProvider,
 * returning false instead of throwing.
 */
using System;
using System.Threading.Tasks;
using System.Linq;

using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers;

using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Exceptions;

using ZalraLin.RenlaRia.Shared.Common.Constants;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
	public class UserInfoLogic
	{
		private static readonly Lazy<UserInfoLogic> instance = new Lazy<UserInfoLogic>(() => new UserInfoLogic());
		public static UserInfoLogic Instance
		{
			get
			{
				return instance.Value;
			}
		}

		private UserInfoLogic() {}

		private IRenlaRiaServices RemoteDataService { get { return InterfacesResolver.Resolve<IRenlaRiaServices>(); } }

		private IPreferencesHandler PrefHandler { get { return InterfacesResolver.Resolve<IPreferencesHandler>(); } }

		private ICredentialsHandler CredendialsHandler { get { return InterfacesResolver.Resolve<ICredentialsHandler>(); } }

		public UserInfo GetMe()
		{
			// This is built only from local stores, so it reflects the last successful
			// SyncLocalData. Only the first stored destination is used, or null if there is none.
			return new UserInfo.Builder()
				.SetContacts(UserContactLogic.Instance.Get())
				.SetDestination(UserDestinationLogic.Instance.Get().FirstOrDefault())
				.SetDestinationFields(UserDestinationFieldLogic.Instance.Get())
				.SetRegistry(UserRegistryLogic.Instance.Get())
				.SetAlerts(UserAlertLogic.Instance.Get())
				.Create();
		}
		/// <summary>
		/// There is no catch here or in RecoverPassword, so server errors reach the caller.
		/// </summary>
		public async Task RecoverUsername(string phoneNumber, string firstName, string lastName)
        {
			await RemoteDataService.RecoverMyUsername(GeneralPurposesUtils.Proxies.Dtos.Users.UsernameRecovery.Request.Create(phoneNumber, lastName, firstName));
        }

		public async Task RecoverPassword(string phoneNumber, string username)
        {
			await RemoteDataService.RecoverMyPassword(GeneralPurposesUtils.Proxies.Dtos.Users.UserPasswordRecovery.Request.Create(phoneNumber, username));
        }

		public async Task<bool> ChangePassword(string oldPassword, string newPassword)
		{
			var dto = GeneralPurposesUtils.Proxies.Dtos.Users.UserPasswordChange.Request.Create(oldPassword, newPassword);
			bool success = false;
			try
			{
				// Credentials change locally only if this call completes. If it throws, success
				// stays false.
				await RemoteDataService.ExecPasswordChange(dto);
				CredendialsHandler.ChangePassword(newPassword);
				success = true;
			}
			catch (Exception e)
			{
				ExceptionProvider.Instance.ProcessServerExpection(e, true);
			}
			return success;
		}

		public async Task<bool> RecoverChangePassword(string password, bool hasRememberMe)
		{
			try
			{
				await RemoteDataService.RecoverPasswordChange(GeneralPurposesUtils.Proxies.Dtos.Users.UserRecoverPasswordChange.Request.Create(password));
				CredendialsHandler.ChangePassword(password);
				PrefHandler.Set(Strings.PREF_KEY_LOGIN_REMEMBER_ME, hasRememberMe);
				return true;
			}
			catch(Exception e)
			{
				ExceptionProvider.Instance.ProcessServerExpection(e, true);
				return false;
			}
		}

		public async Task<bool> RetrieveCredentialsPasswordChange(string password, bool hasRememberMe)
		{
			try
			{
				// Same flow as RecoverChangePassword, but against a different remote endpoint. The
				// remember-me preference is stored only on success.
				await RemoteDataService.RetrieveCredentialsPasswordChange(GeneralPurposesUtils.Proxies.Dtos.Users.UserRecoverPasswordChange.Request.Create(password));
				CredendialsHandler.ChangePassword(password);
				PrefHandler.Set(Strings.PREF_KEY_LOGIN_REMEMBER_ME, hasRememberMe);
				return true;
			}
			catch (Exception e)
			{
				ExceptionProvider.Instance.ProcessServerExpection(e, true);
				return false;
			}
		}
		public async Task UpdateDestination(UserDestination address, System.Collections.Generic.IEnumerable<UserDestinationField> fields)
		{
			// Fields are saved first because the string they return becomes the address Value,
			// which is then saved.
			string fieldDto = await UserDestinationFieldLogic.Instance.SaveAsync(fields);
			address.Value = fieldDto;
			await UserDestinationLogic.Instance.SaveAsync(address);
		}

		public async Task UpdateContact(UserContact contact)
		{
			await UserContactLogic.Instance.SaveAsync(contact);
		}

		public async Task<bool> SyncLocalData()
		{
			try
			{
				GeneralPurposesUtils.Proxies.Dtos.Users.GetUsersMe.Response dto = await RemoteDataService.GetMe();
				// Each store is cleared and refilled in turn. If a later step throws, earlier
				// stores already hold the new data while the rest keep old or no data, and the
				// method returns false.
				await UserContactLogic.Instance.RemoveAllAsync();
				await UserContactLogic.Instance.AddAsync(UserContact.Create(dto.Contacts));
				await UserRegistryLogic.Instance.RemoveAllAsync();
				await UserRegistryLogic.Instance.AddAsync(Models.UserRegistry.Create(dto.Registry));
				await UserPreferenceLogic.Instance.RemoveAllAsync();
				await UserPreferenceLogic.Instance.AddAsync(UserPreference.Create(dto.Preferences));
				await UserDestinationLogic.Instance.RemoveAllAsync();
				await UserDestinationLogic.Instance.AddAsync(UserDestination.Create(dto.ResidentialAddress));
				await UserDestinationFieldLogic.Instance.RemoveAllAsync();
				// When ResidentialAddress is null, the null-conditional hands Create null instead
				// of throwing.
				await UserDestinationFieldLogic.Instance.AddAsync(UserDestinationField.Create(dto.ResidentialAddress?.Fields));
				await UserAlertLogic.Instance.RemoveAllAsync();
				await UserAlertLogic.Instance.AddAsync(UserAlert.Create(dto.Alerts));
				await UserAlertChannelLogic.Instance.RemoveAllAsync();
				// The same alert data also feeds the channel store, built with AlertType.Login.
				await UserAlertChannelLogic.Instance.AddAsync(UserAlertChannel.Create(dto.Alerts, AlertType.Login));

				AssetsCache cache = AssetsCacheLogic.Instance.GetByReference(Strings.FILE_REFERENCE_USER_AVATAR);
				// If no cache entry exists, the lifted comparison with null is false, so control
				// falls to the else branch. An existing entry is refreshed only when it is older
				// than the server's avatar and not marked SyncToRemote. Otherwise it is left as
				// is.
				if (cache?.Timestamp < dto.Avatar.Timestamp && cache.Status != FileStatus.SyncToRemote)
				{
					cache.RemoteUrl = dto.Avatar.Url;
					cache.Status = FileStatus.SyncFromRemote;
					AssetsCacheLogic.Instance.Save(cache);
				}
				else if (cache == null)
				{
					// The reference constant is passed twice. The server timestamp is stored so
					// the next sync can compare against it.
					cache = AssetsCache.Create(Strings.FILE_REFERENCE_USER_AVATAR, dto.Avatar.Url, Strings.FILE_REFERENCE_USER_AVATAR, FileType.Image, dto.Avatar.Timestamp);
					AssetsCacheLogic.Instance.Add(cache);
				}

				return true;
			}
			catch
			{
				// Any failure ends here as false, including a response without Avatar, which
				// throws at the timestamp comparison.
				return false;
			}
		}
	}
}
