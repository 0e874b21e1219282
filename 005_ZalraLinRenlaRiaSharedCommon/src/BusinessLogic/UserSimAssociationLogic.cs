/*
 * Runs the phone-number association flow over one UserSimAssociation state object held by the
 * singleton, so every caller shares the same state. StartProcess records the number, sets
 * SimVerification and sends the confirmation SMS. ConfirmPhoneNumber sends the code, marks the
 * state Completed and adds the returned SIM to UserSimLogic. A number must be set, through
 * StartProcess or SetPhoneNumber, before sending or confirming. Reset starts a new flow.
 */
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Exceptions;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
    public class UserSimAssociationLogic
    {
        private static readonly Lazy<UserSimAssociationLogic> instance = new Lazy<UserSimAssociationLogic>(() => new UserSimAssociationLogic());

        public static UserSimAssociationLogic Instance { get { return instance.Value; } }

        /// <summary>
        /// Each property read asks InterfacesResolver again and caches nothing.
        /// </summary>
        protected IAlertHandler AlertHandler { get { return InterfacesResolver.Resolve<IAlertHandler>(); } }

        protected IPreferencesHandler PreferencesHandler { get { return InterfacesResolver.Resolve<IPreferencesHandler>(); } }

        protected IRenlaRiaServices RemoteDataService { get { return InterfacesResolver.Resolve<IRenlaRiaServices>(); } }

        /// <summary>
        /// The initial state keeps the default Status, while Reset sets SelectedNumber explicitly.
        /// </summary>
        private UserSimAssociationLogic()
        {
            data = new UserSimAssociation();
        }

        private UserSimAssociation data;

        public async Task<bool> StartProcess(string phoneNumber)
        {
            data.PhoneNumber = phoneNumber;
            data.Status = UserSimAssociationStatus.SimVerification;
            return await SendSimConfirmSms();
        }

        /// <summary>
        /// Changes only the number, leaving status and SMS counter as they are.
        /// </summary>
        public void SetPhoneNumber(string phoneNumber)
        {
            data.PhoneNumber = phoneNumber;
        }

        public async Task<bool> SendSimConfirmSms()
        {
            var request = UserSimAssocSendSms.Request.Create(data.PhoneNumber);

            try
            {
                await RemoteDataService.SimAssociationSendSms(request);
                // Counted only after the remote send succeeds, so failed sends do not raise the
                // counter.
                data.IncrementSmsCounter();
            }
            catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex, true);
                return false;
            }
            return true;
        }

        public async Task<bool> ConfirmPhoneNumber(string validationCode)
        {
            var request = UserSimAssocCompleteProcess.Request.Create(data.PhoneNumber, validationCode);

            try
            {
                var response = await RemoteDataService.CompleteSimAssociation(request);
                // Code and Completed status are recorded only after the server accepts the code,
                // so a rejected code leaves the state unchanged. An exception from adding the new
                // SIM is also caught and returns false, with the status already Completed.
                data.ValidationCode = validationCode;
                data.Status = UserSimAssociationStatus.Completed;

                UserSimLogic.Instance.Add(UserSim.Create(response.NewSim));
            }
            catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex, true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces the whole state object, which also resets the SMS counter and clears the
        /// number.
        /// </summary>
        public void Reset()
        {
            data = new UserSimAssociation();
            data.Status = UserSimAssociationStatus.SelectedNumber;
        }
    }
}
