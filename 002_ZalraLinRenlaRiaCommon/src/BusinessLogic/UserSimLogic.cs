/*
 * Keeps the user's SIM list and tracks which SIM is selected and which is the default, wrapping
 * the remote calls that change them. SyncLocalData pulls the list from the server and rebuilds
 * three caches in order: alert records, their channels, then the SIMs. It then points the
 * selection at the fresh SIM instance. SelectedSim is filled lazily, first from the default number
 * and otherwise from the first SIM flagged IsDefault. Changes to the default, nickname and
 * disassociation go to the server and then update the local cache.
 */
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Functionality.PushNotification;
using ZalraLin.RenlaRia.Common.Managers;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.PushNotification;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Users;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.WalletSharing;
using ZalraLin.RenlaRia.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    public class UserSimLogic : BaseLogic<UserSim>
    {
        private static readonly Lazy<UserSimLogic> instance =
        new Lazy<UserSimLogic>(() => { return new UserSimLogic(); });
        public static UserSimLogic Instance => instance.Value;
        /// <summary>
        /// Static lock that guards only the lazy fill of selectedSim in the SelectedSim getter.
        /// </summary>
        private static object locker = new object();

        private UserSim selectedSim;
        public UserSim SelectedSim
        {
            get
            {
                lock (locker)
                {
                    // Only a null field triggers the lookup, and the selection then stays until
                    // SetSelectedSim replaces it. If GetDefault finds nothing, the field stays
                    // null and the next read tries again.
                    if (selectedSim == null)
                    {
                        var defaultItem = GetDefault();
                        if (defaultItem != null)
                        {
                            selectedSim = defaultItem;
                        }
                    }
                }

                return selectedSim;
            }
        }

        string _chatUrl;
        public string UrlChat { get => _chatUrl; set => _chatUrl = value; }
        /// <summary>
        /// One registration model per singleton, reused by every push token registration.
        /// </summary>
        FirebasePushNotificationRegistrationModel firebaseRegistrationModel = new FirebasePushNotificationRegistrationModel();

        private UserSimLogic()
        {

        }

        public async Task<bool> SyncLocalData()
        {
            // The service is registered under this key before the call, then marked OK or KO
            // depending on the outcome.
            InAppReviewProvider.Instance.RegistrationService("users/me/simList");
            try
            {
                SyncLocalData(await RemoteDataService.GetSimList());
                InAppReviewProvider.Instance.Update("users/me/simList", StatusServiceDictionary.OK);
                return true;
            }
            catch (Exception exc)
            {
                ExceptionProvider.Instance.ProcessServerExpection(exc);
                InAppReviewProvider.Instance.Update("users/me/simList", StatusServiceDictionary.KO);
                return false;
            }
        }

        public void SyncLocalData(GetUserSimList.Response dto)
        {
            // Alerts and channels both come from each SIM's OtherOperationAlert, and every channel
            // is tagged AlertTypeEnum.OtherOperations.
            var alertList = new List<UserSimAlert>();
            var channelList = new List<UserSimAlertChannel>();
            foreach (var item in dto.List)
            {
                alertList.Add(UserSimAlert.Create(item.OtherOperationAlert, item.PhoneNumber));
                channelList.AddRange(UserSimAlertChannel.Create(item.OtherOperationAlert, AlertTypeEnum.OtherOperations, item.PhoneNumber));
            }
            // Each cache is cleared and then refilled, so its previous contents are replaced, not
            // merged.
            UserSimAlertLogic.Instance.RemoveAll();
            UserSimAlertLogic.Instance.Add(alertList);
            UserSimAlertChannelLogic.Instance.RemoveAll();
            UserSimAlertChannelLogic.Instance.Add(channelList);
            var entities = UserSim.Create(dto.List);
            RemoveAll();
            Add(entities);

            // The old UserSim objects were just removed, so a selected SIM whose number is still
            // listed is swapped for the new instance. For example, if the selection has number N
            // and the response contains N, selectedSim now points at the newly created entity.
            // This runs after Add, so the SelectedSim fallback lookup sees the new list.
            foreach (var item in entities)
            {
                if (ItemInListIsDefaultNumber(item))
                {
                    SetDefaultNickname(item.NickName);
                }

                if (ShouldSetSelectedSim(item))
                {
                    SetSelectedSim(item);
                }
            }
        }

        public async Task<WalletSharingInfoButtonDto.Response> CallGetWalletSharingInfoButton()
        {
            try
            {
                // Reads the field rather than SelectedSim, so no default lookup happens here. Any
                // exception, including one from a null selectedSim, is dropped and gives null
                // without going through ExceptionProvider.
                return await RemoteDataService.GetWalletSharingInfoButton(selectedSim.PhoneNumber);
            }
            catch (Exception)
            {
            }
            return null;
        }


        public async Task<WalletSharingDetailDto.Response> CallGetWalletSharingDetail()
        {
            try
            {
                return await RemoteDataService.GetWalletSharingDetail(selectedSim.PhoneNumber);
            }
            catch (Exception exc)
            {
                ExceptionProvider.Instance.ProcessServerExpection(exc);
            }
            return null;
        }

        public async Task<WalletSharingConfermaConfigurazioneDto.Response> CallPostWalletSharingConfermaRegistrazione(string simPrincipale, WalletSharingSimObject[] list)
        {
            try
            {
                return await RemoteDataService.PostWalletSharingConfermaConfigurazione(simPrincipale, list);
            }
            catch (Exception exc)
            {
                ExceptionProvider.Instance.ProcessServerExpection(exc);
            }
            return null;
        }

        private bool ItemInListIsDefaultNumber(UserSim sim)
        {
            // True only for a SIM whose non-empty number equals DefaultNumber and which has a
            // non-empty nickname.
            return sim.PhoneNumber == DefaultNumber &&
                !string.IsNullOrEmpty(sim.PhoneNumber) &&
                !string.IsNullOrEmpty(sim.NickName);
        }

        private bool ShouldSetSelectedSim(UserSim item)
        {
            // Reading SelectedSim may itself fill selectedSim from the default before the
            // comparison.
            return SelectedSim != null &&
                !string.IsNullOrEmpty(item.PhoneNumber) &&
                item.PhoneNumber == SelectedSim.PhoneNumber;
        }

        public string GetDefaultPhoneNumber()
        {
            return DefaultNumber;
        }

        public UserSim GetDefault()
        {
            // The current selection takes precedence over the stored default number.
            if (selectedSim != null) return selectedSim;
            return GetSelectedSimFromDefault();
        }

        /// <summary>
        /// Falls back to the IsDefault flag when DefaultNumber is null or matches no SIM in the
        /// list.
        /// </summary>
        public UserSim GetSelectedSimFromDefault()
        {
            if (DefaultNumber == null) return FindDefault();
            var result = GetByPhoneNumber(DefaultNumber);
            if (result == null)
                return FindDefault();
            return result;
        }

        public UserSim FindDefault()
        {
            return objList.FirstOrDefault(e => e.IsDefault == true);
        }

        public UserSim GetByPhoneNumber(string phoneNumber)
        {
            if (objList == null) { return null; }

            return objList.FirstOrDefault(x => x.PhoneNumber.Equals(phoneNumber));
        }

        public void SetSelectedSim(UserSim selectedSim)
        {
            UserSimLogic.Instance.UrlChat = string.Empty; //Reset della sticky url ai fini della funzionalità di chat
            this.selectedSim = selectedSim;
        }

        public async Task UpdateNickname(UserSim entity)
        {
            var dto = UpdateUserSimNickname.Request.Create(entity.PhoneNumber, entity.NickName);
            await RemoteDataService.UpdateSimNickname(dto);
            // Runs only after the server update succeeds; if that call throws, nothing local
            // changes. SelectedSim may be a different instance from entity, so the nickname is
            // copied across to keep both in step.
            if (SelectedSim.PhoneNumber == entity.PhoneNumber)
            {
                SelectedSim.NickName = entity.NickName;
            }
            Save(entity);
        }

        public async Task UpdateDefaultSim(UserSim entity, UserSim[] items)
        {
            // The local default is applied whether or not the server call succeeds, and a server
            // exception is dropped without reporting. The entity is saved in both cases.
            try
            {
                var dto = Proxies.Dtos.Users.UpdateDefaultSim.Request.Create(entity.PhoneNumber);
                await RemoteDataService.UpdateDefaultSim(dto);

                SetDefaultSim(entity, items);
            }
            catch (Exception) { SetDefaultSim(entity, items); }

            Save(entity);
        }

        /// <summary>
        /// Makes entity the default number and the selected SIM, then clears IsDefault on every
        /// other item and saves each one. The entity itself is saved by the caller.
        /// </summary>
        private void SetDefaultSim(UserSim entity, UserSim[] items)
        {
            entity.IsDefault = true;
            SetDefaultNumber(entity.PhoneNumber);
            SetSelectedSim(entity);
            foreach (var item in items)
            {
                if (item != entity)
                {
                    item.IsDefault = false;
                    Save(item);
                }
            }
        }

        public async Task DisassociateSim(string phoneNumber)
        {
            try
            {
                var dto = Proxies.Dtos.Users.DisassociateSim.Request.Create(phoneNumber);
                await RemoteDataService.DisassociateSim(dto);
                // Clearing the selection before the resync lets SelectedSim fall back to the
                // default on its next read. SyncLocalData reports its own errors and returns
                // false, and that result is ignored here.
                if (phoneNumber.Equals(SelectedSim.PhoneNumber))
                {
                    SetSelectedSim(null);
                }
                await SyncLocalData();
            }
            catch (Exception exc)
            {
                ExceptionProvider.Instance.ProcessServerExpection(exc);
            }
        }

        public async Task CallRegistrationPushNoticationToken(string preferredNumber, string token)
        {
            try
            {
                // Create takes the token first, then the preferred number.
                var request = PushNotificationRegistrationToken.Request.Create(token, preferredNumber);
                await firebaseRegistrationModel.CallRegistrationPushNoticationToken(request);
            }
            catch (Exception exc)
            {
                ExceptionProvider.Instance.ProcessServerExpection(exc);
            }
        }
    }
}
