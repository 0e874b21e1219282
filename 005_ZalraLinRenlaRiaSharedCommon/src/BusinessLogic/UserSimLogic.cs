/*
 * Keeps the user's SIM list, their alerts and the currently selected SIM in step with the remote
 * service. A sync fetches the SIM list and replaces the local alerts, alert channels and SIMs, in
 * that order. It then points the default number, nickname and selected SIM at the freshly created
 * entities. The selected SIM is cached in selectedSim and filled lazily from the default number or
 * the repository's default entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Exceptions;
using Response = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.GetUserSimList.Response;
using UpdateUserSimNicknameRequest = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.UpdateUserSimNickname.Request;
using UpdateDefaultSimRequest = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.UpdateDefaultSim.Request;
using DisassociateSimRequest = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.DisassociateSim.Request;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
    public class UserSimLogic : BaseLogic<UserSim, IUserSimRepository, IRenlaRiaServices>
    {
        #region Singleton

        private static readonly Lazy<UserSimLogic> instance = new Lazy<UserSimLogic>(() => { return new UserSimLogic(); });
        /// <summary>
        /// Guards the lazy fill in the SelectedSim getter, so two threads reading it at once run
        /// GetDefault one at a time.
        /// </summary>
        private static object locker = new object();
        public static UserSimLogic Instance => instance.Value;
        #endregion

        #region Properties
        private UserSim selectedSim;
        private string phoneNumber;

        public UserSim SelectedSim
        {
            get
            {
                lock (UserSimLogic.locker)
                {
                    // The cache is filled on the first read while it is null. It stays null only
                    // if GetDefault finds no SIM, and in that case each later read tries again.
                    if (this.selectedSim == null)
                    {
                        this.selectedSim = this.GetDefault();
                    }
                }
                return this.selectedSim;
            }
        }
        #endregion

        #region Constructors
        private UserSimLogic() : this(InterfacesResolver.Resolve<IRenlaRiaServices>(), new UserSimRepository()) { }
        #endregion

        #region Constructors

        protected UserSimLogic(IRenlaRiaServices remoteService, IUserSimRepository localService)
            : base(remoteService, localService)
        {

        }

        #endregion

        #region Methods

        public async Task<bool> SyncLocalData()
        {
            try
            {
                SyncLocalData(await base.RemoteDataService.GetSimList());
                return true;
            }
            catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex, true);
                return false;
            }
        }

        public void SyncLocalData(Response dto)
        {
            List<UserSimAlert> userAlerts = new List<UserSimAlert>();
            List<UserSimAlertChannel> userAlertChannels = new List<UserSimAlertChannel>();

            // Create the alert entities
            foreach (UserSimDto item in dto.List)
            {
                // Each SIM contributes one alert plus its channels for the other-operations alert
                // type, all keyed by phone number.
                userAlerts.Add(UserSimAlert.Create(item.OtherOperationAlert, item.PhoneNumber));
                userAlertChannels.AddRange(UserSimAlertChannel.Create(item.OtherOperationAlert, AlertType.OtherOperations, item.PhoneNumber));
            }

            // Update the local storage for user sim alert
            UserSimAlertLogic.Instance.RemoveAll();
            // Alerts and channels are replaced wholesale through their own singleton logic
            // instances, before the SIMs themselves are replaced.
            UserSimAlertLogic.Instance.Add(userAlerts);

            // Update the local storage for user sim alert channel
            UserSimAlertChannelLogic.Instance.RemoveAll();
            UserSimAlertChannelLogic.Instance.Add(userAlertChannels);

            // Create the entities
            IEnumerable<UserSim> userSims = UserSim.Create(dto.List);

            // Update the local storage for user sim
            RemoveAll();
            // After RemoveAll and Add, the local SIMs match dto.List exactly. The loop below then
            // moves the cached selection onto these new objects.
            Add(userSims);

            foreach (UserSim item in userSims)
            {
                // Check if current list item is default
                if(ItemInListIsDefaultNumber(item))
                {
                    this.phoneNumber = item.PhoneNumber;
                    SetDefaultNickname(item.NickName);
                }
                // Check if current list item is same of selected user sim
                if (ShouldSetSelectedSim(item))
                {
                    // Set current user sim
                    SetSelectedSim(item);
                }
            }
        }

        /// <summary>
        /// Returns true only for a non-empty phone number equal to DefaultNumber whose nickname is
        /// also non-empty, so an entry without a nickname never updates the default nickname.
        /// </summary>
        private bool ItemInListIsDefaultNumber(UserSim sim)
        {
            return (sim.PhoneNumber == DefaultNumber &&
                        !string.IsNullOrEmpty(sim.PhoneNumber) &&
                        !string.IsNullOrEmpty(sim.NickName));
        }

        private bool ShouldSetSelectedSim(UserSim item)
        {
            // Reading SelectedSim fills the cache from GetDefault when it is null. The result is
            // therefore false only when no default SIM exists, the item's number is empty, or the
            // numbers differ.
            return SelectedSim != null && !string.IsNullOrEmpty(item.PhoneNumber) && item.PhoneNumber == SelectedSim.PhoneNumber;
        }

        public UserSim GetDefault()
        {
            // Example: with no cached SIM and DefaultNumber "A", the repository entry for "A" is
            // returned. If "A" is not stored, or DefaultNumber is null, the repository's own
            // default is returned instead.
            if (selectedSim == null)
            {
                return GetSelectedSimFromDefault();
            }
            else
            {
                return selectedSim;
            }
        }

        private UserSim GetSelectedSimFromDefault()
        {
            //try get from local storage
            if (DefaultNumber == null)
                return LocalDataService.FindDefault();
            else
            {
                var sim = LocalDataService.FindByPhoneNumber(DefaultNumber);
                if (sim == null)
                    return LocalDataService.FindDefault();
                else
                    return sim;
            }
        }

        public UserSim GetByPhoneNumber(string phoneNumber)
        {
            return LocalDataService.FindByPhoneNumber(phoneNumber);
        }

        public void SetSelectedSim(UserSim selectedSim)
        {
            this.selectedSim = selectedSim;
        }

        #endregion

        #region Actions

        public async Task<bool> UpdateNickname(UserSim entity)
        {
            UpdateUserSimNicknameRequest request = UpdateUserSimNicknameRequest.Create(entity.PhoneNumber, entity.NickName);

            await RemoteDataService.UpdateSimNickname(request);

            // Reading SelectedSim may load the default first. When the selected SIM is the renamed
            // one, its cached object also gets the new nickname, in case it is a different
            // instance from entity.
            if (SelectedSim.PhoneNumber == entity.PhoneNumber)
                SelectedSim.NickName = entity.NickName;

            return await base.SaveAsync(entity);
        }

        public async Task<bool> UpdateDefaultSim(UserSim entity, UserSim[] items)
        {
            try
            {
                UpdateDefaultSimRequest request = UpdateDefaultSimRequest.Create(entity.PhoneNumber);

                await RemoteDataService.UpdateDefaultSim(request);

                await SetDefaultSim(entity, items);
            }
            catch (Exception ex)
            {
                // The local default is applied even when the server call throws, so the device
                // switches SIMs whether or not the server accepted the change.
                await SetDefaultSim(entity, items);
            }
            

            return await base.SaveAsync(entity);
        }

        private async Task SetDefaultSim(UserSim entity, UserSim[] items)
        {
            // Marks entity as default, records its number as the default number and makes it the
            // selected SIM. It then clears and saves the flag on every other array item, while the
            // caller saves entity itself afterwards.
            entity.IsDefault = true;
            SetDefaultNumber(entity.PhoneNumber);
            SetSelectedSim(entity);
            foreach (UserSim item in items)
            {
                // Check that the object refers to a different element than entity
                if (item != entity)
                {
                    item.IsDefault = false;
                    await base.SaveAsync(item);
                }
            }
        }

        public async Task DisassociateSim(string phoneNumber)
        {
            try
            {
                DisassociateSimRequest request = DisassociateSimRequest.Create(phoneNumber);

                await RemoteDataService.DisassociateSim(request);

                // Clearing a disassociated selected SIM makes the next SelectedSim read fall back
                // to GetDefault after the sync below.
                if (phoneNumber.Equals(SelectedSim.PhoneNumber))
                {
                    SetSelectedSim(null);
                }

                // SyncLocalData catches and reports its own errors and returns false, so the catch
                // below handles failures of the disassociate request and of the selection check.
                await SyncLocalData();
            }
            catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex, true);
            }
        }
        #endregion
    }
}
