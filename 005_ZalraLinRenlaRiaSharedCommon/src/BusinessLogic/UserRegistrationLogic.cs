/*
 * Drives a multi-step user registration through the remote service, keeping the collected values
 * in one in-memory UserRegistration held by a lazily created singleton. Each step builds a
 * request, awaits the service and, only on success, writes its result into that shared state and
 * in two steps advances Status; any exception goes to ExceptionProvider and the step returns
 * false. Later steps read the Ticket and privacy flags stored on the shared state, so the steps
 * depend on each other's order, and Reset starts a new registration.
 */
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Exceptions;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
    public class UserRegistrationLogic : AnalyticsLogic
    {
        /// <summary>
        /// Shared across all steps and replaced only by the constructor or Reset.
        /// </summary>
        private UserRegistration data;
        private static readonly Lazy<UserRegistrationLogic> instance = new Lazy<UserRegistrationLogic>(() => new UserRegistrationLogic());
        public static UserRegistrationLogic Instance
        {
            get { return instance.Value; }
        }      
        /// <summary>
        /// These are resolved again on every access rather than cached.
        /// </summary>
        protected IAlertHandler AlertHandler
        {
            get { return InterfacesResolver.Resolve<IAlertHandler>(); }
        }
         protected IPreferencesHandler PreferencesHandler
        {
             get { return InterfacesResolver.Resolve<IPreferencesHandler>(); }
        }
        protected IRenlaRiaServices RemoteDataService
        {
            get { return InterfacesResolver.Resolve<IRenlaRiaServices>(); }
        }

        public string PrivacyUrl { get { return data.PrivacyUrl; } }

        public PasswordStrength PasswordStrength { get { return data.PasswordStrength; } }

        /// <summary>
        /// Status is left at the model's default here; only Reset sets it to InsertYourData
        /// explicitly.
        /// </summary>
        private UserRegistrationLogic()
        {
            data = new UserRegistration();
        }

        /// <summary>
        /// On success the phone number is stored and Status moves to PrivacyPolicy; on failure
        /// nothing changes.
        /// </summary>
        public async Task<bool> InsertYourData(string phoneNumber)
        {   
            var request = UserRegistrationData.Request.Create(phoneNumber);
            try
            {
                await RemoteDataService.RegistrationInsertYourData(request);
                data.PhoneNumber = phoneNumber;
                data.Status = UserRegistrationStatus.PrivacyPolicy;
            }
            catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Makes no remote call and awaits nothing, so it completes synchronously; success is
        /// always true, so the flags, which may be null, are stored and Status always moves to
        /// SimVerification.
        /// </summary>
        public async Task<bool> SetPrivacyFlags(bool? first, bool? second)
        {
            data.FirstPrivacy = first;
            data.SecondPrivacy = second;
            bool success = true;
            if(success == true)
                data.Status = UserRegistrationStatus.SimVerification;

            return success;
        }

        /// <summary>
        /// Sends the stored Ticket and privacy flags; the SMS counter grows only when the request
        /// succeeds.
        /// </summary>
        public async Task<bool> SendSimConfirmSms()
        {
			var response = UserRegistrationSendSms.Request.Create(data.Ticket, data.FirstPrivacy, data.SecondPrivacy);
            try
            {
                await RemoteDataService.RegistrationSmsRequest(response);
                data.IncrementSmsCounter();
            }
            catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex);
                return false;
            }
            return true;      
        }

        /// <summary>
        /// The strength returned by the server is stored and then exposed through the
        /// PasswordStrength property.
        /// </summary>
        public async Task<bool> EvaluatePasswordStregth(string password)
        {
            var request = UserRegistrationCheckPwd.Request.Create(password);
            try
            {
                var response = await RemoteDataService.RegistrationCheckPwd(request);
                data.SetPasswordStrength(response.Strength);
            }
            catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The code is kept only after the server accepts it.
        /// </summary>
        public async Task<bool> ConfirmPhoneNumber(string validationCode)
        {
            var response = UserRegistrationPin.Request.Create(data.Ticket, validationCode);
            try
            {
                await RemoteDataService.RegistrationConfirmPhoneNumber(response);
                data.ValidationCode = validationCode;
            }
            catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex);
                return false;
            }
            return true;
            
        }

        public async Task<bool> SetUserPassword(string password)
        {
            // Privacy flags still unset at this step are sent as false rather than null.
            if (!data.FirstPrivacy.HasValue)
                data.FirstPrivacy = false;
            if (!data.SecondPrivacy.HasValue)
                data.SecondPrivacy =  false;

            var response = UserRegistrationPassword.Request.Create(data.Ticket, password, data.FirstPrivacy, data.SecondPrivacy);

            try
            {
                await RemoteDataService.RegistrationSetPassword(response);
                data.Password = password;

                // The registration event is logged only after the server accepted the password.
                LogAnalyticsEvent(()=> AnalyticsHandler.LogUserRegistration("standard"));
            }
            catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Discards all collected values, so the next flow begins again with InsertYourData.
        /// </summary>
        public void Reset ()
        {
            data = new UserRegistration();
            data.Status = UserRegistrationStatus.InsertYourData;
        }
    }
}
