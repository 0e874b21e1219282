/*
 * Links a SIM to the user in two steps: a code is sent by SMS to the number, then the code is
 * confirmed with the server. The singleton keeps one UserSimAssociation across these calls.
 * StartProcess or SetPhoneNumber must set the number before SendSimConfirmSms or
 * ConfirmPhoneNumber use it, and Reset starts over. A confirmed association adds the new SIM to
 * UserSimLogic's list. Failures are reported through ExceptionProvider and returned as false or
 * null.
 */
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Users;
using ZalraLin.RenlaRia.Common.Utils;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    public class UserSimAssociationLogic
    {

        private static readonly Lazy<UserSimAssociationLogic> instance =
            new Lazy<UserSimAssociationLogic>(() => { return new UserSimAssociationLogic(); });
        public static UserSimAssociationLogic Instance { get { return instance.Value; } }

        /// <summary>
        /// State of the current association, shared by every step. Reset replaces it, and the other
        /// methods change it in place.
        /// </summary>
        private UserSimAssociation data;
        /// <summary>
        /// Last not-associated response, reused by GetSimNotAssociated when refresh is false.
        /// </summary>
        private GetUserSimNotAssociated.Response GetUserSimNotAssociatedResponse;

        protected IAlertHandler AlertHandler { get { return InterfacesResolver.Resolve<IAlertHandler>(); } }
        protected IPreferencesHandler PreferencesHandler { get { return InterfacesResolver.Resolve<IPreferencesHandler>(); } }
        protected IRenlaRiaServices RemoteDataService { get { return InterfacesResolver.Resolve<IRenlaRiaServices>(); } }

        private UserSimAssociationLogic()
        {
            // The first instance gets no explicit status, whereas Reset sets SelectedNumber.
            data = new UserSimAssociation();
        }

        /// <summary>
        /// Sets the number and the SimVerification status before sending, so both remain set even
        /// if the SMS request fails.
        /// </summary>
        public async Task<bool> StartProcess(string phoneNumber)
        {
            data.PhoneNumber = phoneNumber;
            data.Status = UserSimAssociationStatusEnum.SimVerification;
            return await SendSimConfirmSms();
        }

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
                // The counter goes up only after the server accepts the request, so failed sends
                // are not counted.
                data.IncrementSmsCounter();
            }
            catch (Exception exc)
            {
                ExceptionProvider.Instance.ProcessServerExpection(exc);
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
                // The code and the Completed status are stored only after the server accepts the
                // code. A rejected code leaves the status as it was, for example SimVerification
                // after StartProcess.
                data.ValidationCode = validationCode;
                data.Status = UserSimAssociationStatusEnum.Completed;
                UserSimLogic.Instance.Add(UserSim.Create(response.NewSim));
            }
            catch (Exception exc)
            {
                ExceptionProvider.Instance.ProcessServerExpection(exc);
                return false;
            }
            return true;
        }

        public async Task<GetUserSimNotAssociated.Response> GetSimNotAssociated(bool refresh = true)
        {
            try
            {
                // Works like the texts cache elsewhere: refresh defaults to true, and only false
                // with an existing response skips the remote call.
                if (refresh || GetUserSimNotAssociatedResponse == null)
                {
                    GetUserSimNotAssociatedResponse = await InterfacesResolver.Resolve<IRenlaRiaServices>().GetSimNotAssociated();
                }
                return GetUserSimNotAssociatedResponse;
            }
            catch (Exception exc)
            {
                ExceptionProvider.Instance.ProcessServerExpection(exc);
            }
            return null;
        }


        public void Reset()
        {
            data = new UserSimAssociation();
            data.Status = UserSimAssociationStatusEnum.SelectedNumber;
        }

    }

}
