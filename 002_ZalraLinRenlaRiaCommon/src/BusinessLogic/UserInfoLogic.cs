/*
 * Manages the current user's profile. It builds a UserInfo from the per-section logic instances,
 * refills those local stores from the remote users/me response, and wraps the password,
 * notification, migration and home calls. Remote services and handlers are resolved again on every
 * access. Most wrappers pass failures to ExceptionProvider and return false or null, while
 * ForceCallGlobalUserInfo rethrows. The cached global-info flags, the cached notification list and
 * the unread counter are shared between calls, and GetMe reports migration availability only as
 * the last ForceCallGlobalUserInfo call left it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Managers;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Home;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.MIgration;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Notifications;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Users;
using ZalraLin.RenlaRia.Common.Utils;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    public class UserInfoLogic
    {
        private static readonly Lazy<UserInfoLogic> instance = new Lazy<UserInfoLogic>(() => new UserInfoLogic());
        public static UserInfoLogic Instance => instance.Value;
        /// <summary>
        /// Replaced only when the global user info carries a positive timer value.
        /// </summary>
        public int TimerChatInMills { get; private set; } = 25000; //default value waiting for ws response

        private UserInfoLogic()
        {
        }

        /// <summary>
        /// Set by GetMigrationDetail, which clears it first, so it is null after a failed call.
        /// </summary>
        public MigrationDetails.Response MigrationDetails { get; private set; }

        #region Dependency Injection Helpers

        /// <summary>
        /// Each use resolves the service again, so a registration made later in the resolver is
        /// picked up.
        /// </summary>
        private IRenlaRiaServices RemoteDataService => InterfacesResolver.Resolve<IRenlaRiaServices>();

        private IPreferencesHandler PrefHandler => InterfacesResolver.Resolve<IPreferencesHandler>();

        private ICredentialsHandler CredendialsHandler => InterfacesResolver.Resolve<ICredentialsHandler>();

        #endregion

        public UserInfo GetMe()
        {
            // Reads only local stores. The destination is the first stored record, or null when
            // there is none, and migration availability stays false until ForceCallGlobalUserInfo
            // sets it.
            return new UserInfo.Builder()
                .SetContacts(UserContactLogic.Instance.Get())
                .SetDestination(UserDestinationLogic.Instance.Get().FirstOrDefault())
                .SetDestinationFields(UserDestinationFieldLogic.Instance.Get())
                .SetRegistry(UserRegistryLogic.Instance.Get())
                .SetAlerts(UserAlertLogic.Instance.Get())
                .SetMigrationAvailability(this.IsMigrationAvailable)
                .Create();
        }

        public async Task RecoverUsername(string phoneNumber, string firstName, string lastName)
        {
            // Create takes the last name before the first name, the reverse of this method's
            // parameter order.
            var request = UsernameRecovery.Request.Create(phoneNumber, lastName, firstName);
            // Nothing is caught here, so remote failures reach the caller.
            await this.RemoteDataService.RecoverMyUsername(request);
        }

        public async Task RecoverPassword(string phoneNumber, string username)
        {
            var request = UserPasswordRecovery.Request.Create(phoneNumber, username);
            await this.RemoteDataService.RecoverMyPassword(request);
        }

        public async Task<bool> ChangePassword(string oldPassword, string newPassword)
        {
            var request = UserPasswordChange.Request.Create(oldPassword, newPassword);
            try
            {
                await this.RemoteDataService.ExecPasswordChange(request);
                // The stored credentials change only after the server accepts the new password; an
                // exception from the handler also returns false.
                this.CredendialsHandler.ChangePassword(newPassword);
            }
            catch (Exception ex)
            {
                Common.Exceptions.ExceptionProvider.Instance.ProcessServerExpection(ex);
                return false;
            }
            return true;
        }

        public async Task<bool> RecoverChangePassword(string password, bool hasRememberMe)
        {
            try
            {
                var request = UserRecoverPasswordChange.Request.Create(password);
                await this.RemoteDataService.RecoverPasswordChange(request);
                this.CredendialsHandler.ChangePassword(password);
                // The remember-me preference is written only after the remote call and the
                // credentials update both succeed.
                this.PrefHandler.Set("login_remember_me", hasRememberMe);
                return true;
            }
            catch (Exception ex)
            {
                Common.Exceptions.ExceptionProvider.Instance.ProcessServerExpection(ex);
                return false;
            }
        }

        /// <summary>
        /// Same steps and request type as RecoverChangePassword, but sent to a different remote
        /// endpoint.
        /// </summary>
        public async Task<bool> RetrieveCredentialsPasswordChange(string password, bool hasRememberMe)
        {
            try
            {
                var request = UserRecoverPasswordChange.Request.Create(password);
                await this.RemoteDataService.RetrieveCredentialsPasswordChange(request);
                this.CredendialsHandler.ChangePassword(password);
                this.PrefHandler.Set("login_remember_me", hasRememberMe);
                return true;
            }
            catch (Exception ex)
            {
                Common.Exceptions.ExceptionProvider.Instance.ProcessServerExpection(ex);
                return false;
            }
        }

        /// <summary>
        /// Stays false until SetGlobalUserInfo receives a non-null response.
        /// </summary>
        public bool IsPaypalAvailable { get; private set; }

        public async Task UpdateDestination(UserDestination address, System.Collections.Generic.IEnumerable<UserDestinationField> fields)
        {
            // The formatted address returned by the field update becomes the destination's Value;
            // if the field update throws, the destination is not saved.
            var fmtAddress = await UserDestinationFieldLogic.Instance.Save(fields);
            address.Value = fmtAddress;
            UserDestinationLogic.Instance.Save(address);
        }

        public async Task UpdateContact(UserContact contact)
        {
            await UserContactLogic.Instance.SaveAndUpdate(contact);
        }

        public async Task<bool> SyncLocalData()
        {
            // The service is registered before the call and marked OK after GetMe returns, or KO
            // in the catch.
            InAppReviewProvider.Instance.RegistrationService("users/me");
            try
            {
                var response = await this.RemoteDataService.GetMe();
                InAppReviewProvider.Instance.Update("users/me", StatusServiceDictionary.OK);

                // Each section is cleared and then refilled. An exception partway leaves the
                // earlier sections refreshed, the current section possibly empty, and the later
                // sections unchanged.
                UserContactLogic.Instance.RemoveAll();
                UserContactLogic.Instance.Add(UserContact.Create(response.Contacts));

                UserRegistryLogic.Instance.RemoveAll();
                UserRegistryLogic.Instance.Add(UserRegistry.Create(response.Registry));

                UserPreferenceLogic.Instance.RemoveAll();
                UserPreferenceLogic.Instance.Add(UserPreference.Create(response.Preferences));

                UserDestinationLogic.Instance.RemoveAll();
                UserDestinationLogic.Instance.Add(UserDestination.Create(response.ResidentialAddress));
                UserDestinationFieldLogic.Instance.RemoveAll();
                // When the response has no residential address, null fields are passed to Create.
                UserDestinationFieldLogic.Instance.Add(UserDestinationField.Create((response.ResidentialAddress?.Fields)));

                UserAlertLogic.Instance.RemoveAll();
                UserAlertLogic.Instance.Add(UserAlert.Create(response.Alerts));
                UserAlertChannelLogic.Instance.RemoveAll();
                // Channels are built only for the Login alert type.
                UserAlertChannelLogic.Instance.Add(UserAlertChannel.Create(response.Alerts, Enumerators.AlertTypeEnum.Login));

                AssetsCache userAvatar = AssetsCacheLogic.Instance.GetByReference("img_user_avatar");
                // A cached avatar is refreshed only when its timestamp is older and it is not
                // waiting to upload. For example, a local 100 against a remote 200 updates it, an
                // equal or newer local timestamp keeps it, and a SyncToRemote status keeps it
                // whatever the timestamps.
                if (!(userAvatar is null) && userAvatar?.Timestamp < response.Avatar.Timestamp && userAvatar.Status != Enumerators.FileStatusEnum.SyncToRemote)
                {
                    userAvatar.RemoteUrl = response.Avatar.Url;
                    userAvatar.Status = Enumerators.FileStatusEnum.SyncFromRemote;
                    // The new remote URL is stored and the entry is marked SyncFromRemote.
                    AssetsCacheLogic.Instance.Save(userAvatar);
                }
                else if (userAvatar is null)
                {
                    // With no cached avatar, a new entry is created from the remote URL and
                    // timestamp.
                    userAvatar = AssetsCache.Create("img_user_avatar", response.Avatar.Url, "img_user_avatar", Enumerators.FileTypeEnum.Image, response.Avatar.Timestamp);
                    AssetsCacheLogic.Instance.Add(userAvatar);
                }
            }
            catch (Exception ex)
            {
                Common.Exceptions.ExceptionProvider.Instance.ProcessServerExpection(ex);
                InAppReviewProvider.Instance.Update("users/me", StatusServiceDictionary.KO);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Written only by ForceCallGlobalUserInfo and SetGlobalUserInfo, and read by GetMe and
        /// MigrationAvailable.
        /// </summary>
        private bool IsMigrationAvailable;
        private GlobalUserInfo.Response GlobalUserInfoResponse;
        public bool IsCashDeskVisible { get; private set; }
        public string CashDeskStoresURL { get; private set; }
        public string DescrizionePageTagli { get; private set; }

        public async Task<bool> ForceCallGlobalUserInfo()
        {
            try
            {
                // The flag is cleared only before the first fetch; afterwards, a failed call keeps
                // the previous value.
                if (this.GlobalUserInfoResponse == null)
                    this.IsMigrationAvailable = false;

                // The response is cached even when it is null, and a null response leaves the
                // previous flags in place because SetGlobalUserInfo ignores it.
                GlobalUserInfoResponse = await this.RemoteDataService.IsMigrationAvailable();
                SetGlobalUserInfo(GlobalUserInfoResponse);
                return this.IsMigrationAvailable;
            }
            catch (Exception ex)
            {
                Common.Exceptions.ExceptionProvider.Instance.ProcessServerExpection(ex);
                // After the failure is reported, it is rethrown, unlike the other wrappers here.
                throw ex;
            }
        }

        public bool MigrationAvailable()
        {
            return this.IsMigrationAvailable;
        }

        private void SetGlobalUserInfo(GlobalUserInfo.Response response)
        {
            if (response != null)
            {
                IsPaypalAvailable = response.IsPaypalAvailable;
                this.IsMigrationAvailable = response.IsMigrationUser;
                // Without a RicaricaInCassa section, the cash desk is hidden and
                // DescrizionePageTagli becomes null.
                this.IsCashDeskVisible = response.RicaricaInCassa?.IsCashDeskVisible ?? false;
                this.CashDeskStoresURL = response.CashDeskStoresURL;
                this.DescrizionePageTagli = response.RicaricaInCassa?.DescrizionePageTagli;
                // A zero or negative value keeps the previous timer, 25000 at first.
                if (response.TimerMillisecondiChat > 0)
                {
                    TimerChatInMills = response.TimerMillisecondiChat;
                }
            }
        }

        public async Task<MigrationDetails.Response> GetMigrationDetail(AlertHandlerCloserDelegate closerDelegate = null)
        {
            // Cleared first, so a failure returns null rather than the details from an earlier
            // call; closerDelegate is passed on to the exception handling.
            MigrationDetails = null;
            try
            {
                MigrationDetails = await this.RemoteDataService.GetMigrationDetails();
            }
            catch (Exception ex)
            {
                Common.Exceptions.ExceptionProvider.Instance.ProcessServerExpection(ex, closerDelegate);
            }
            return MigrationDetails;
        }

        /// <summary>
        /// Cached list reused by GetNotificationList and updated by UpdateBadgeOnNotificationList.
        /// </summary>
        GetNotificationList.Response _notificationListResponse = null;
        /// <summary>
        /// Set only when the list is fetched; it is 0 when the response is null.
        /// </summary>
        public int NotificationsToRead = 0;

        public async Task<GetNotificationList.Response> GetNotificationList(bool force = false)
        {
            try
            {
                // The first call fetches the list, later calls return the same cached object, and
                // force set to true fetches it again.
                if (force || _notificationListResponse == null)
                {
                    InAppReviewProvider.Instance.RegistrationService("v0/firebase/listaNotifiche");
                    _notificationListResponse = await this.RemoteDataService.GetNotificationList();
                    NotificationsToRead = _notificationListResponse?.NumeroNonLette ?? 0;
                    InAppReviewProvider.Instance.Update("v0/firebase/listaNotifiche", StatusServiceDictionary.OK);
                }
            }
            catch (Exception ex)
            {
                // The cache is dropped so the next call retries, while NotificationsToRead keeps
                // its last value.
                _notificationListResponse = null;
                Common.Exceptions.ExceptionProvider.Instance.ProcessServerExpection(ex);
                InAppReviewProvider.Instance.Update("v0/firebase/listaNotifiche", StatusServiceDictionary.KO);
            }
            return _notificationListResponse;
        }

        /// <summary>
        /// Changes only the cached response's unread count, not NotificationsToRead, and does
        /// nothing when no list is cached.
        /// </summary>
        public void UpdateBadgeOnNotificationList(int badgeValue)
        {
            if (_notificationListResponse != null)
            { 
                _notificationListResponse.NumeroNonLette = badgeValue;
            }
        }

        /// <summary>
        /// Returns null when the remote call fails.
        /// </summary>
        public async Task<ReadNotification.Response> ReadNotification(string notificationId)
        {
            ReadNotification.Response response = null;
            try
            {
                response = await this.RemoteDataService.ReadListNotification(notificationId);
            }
            catch (Exception ex)
            {
                Common.Exceptions.ExceptionProvider.Instance.ProcessServerExpection(ex);
            }
            return response;
        }

        public async Task<DeleteNotification.Response> DeleteNotification(string notificationId)
        {
            DeleteNotification.Response response = null;
            try
            {
                response = await this.RemoteDataService.DeleteListNotification(notificationId);
            }
            catch (Exception ex)
            {
                Common.Exceptions.ExceptionProvider.Instance.ProcessServerExpection(ex);
            }
            return response;
        }

        /// <summary>
        /// Returns null when the remote call fails.
        /// </summary>
        public async Task<GetHomeInfo.Response> V2Home(string simNumber)
        {
            GetHomeInfo.Request request = GetHomeInfo.Request.Create(simNumber);
            GetHomeInfo.Response response = null;

            try
            {
                response = await this.RemoteDataService.GetHome(request);
            }
            catch (Exception ex)
            {
                Exceptions.ExceptionProvider.Instance.ProcessServerExpection(ex);
            }

            return response;
        }

        #region Swipe

        /// <summary>
        /// Builds the same request as V2Home but sends it to the swipe endpoint, and also returns
        /// null on failure.
        /// </summary>
        public async Task<GetHomeInfo.Response> V2HomeSwipe(string simNumber)
        {
            GetHomeInfo.Request request = GetHomeInfo.Request.Create(simNumber);
            GetHomeInfo.Response response = null;
            try
            {
                response = await this.RemoteDataService.GetHomeSwipe(request);
            }
            catch (Exception ex)
            {
                Exceptions.ExceptionProvider.Instance.ProcessServerExpection(ex);
            }

            return response;
        }
        #endregion
    }
}
