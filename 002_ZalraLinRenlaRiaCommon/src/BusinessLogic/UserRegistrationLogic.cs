/*
 * Runs a step-by-step sign-up whose state lives in one UserRegistration instance shared by every
 * call on the single lazily created instance. InsertYourData gets a ticket from the server and
 * records the phone number. SendSimConfirmSms, ConfirmPhoneNumber and SetUserPassword all send
 * that ticket, so they depend on InsertYourData having succeeded. Each remote step reports
 * failures to ExceptionProvider and returns false, and changes the stored data only on success.
 * Reset starts a fresh data set.
 */
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Users;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    public class UserRegistrationLogic : AnalyticsLogic
    {

        private static readonly Lazy<UserRegistrationLogic> instance = new Lazy<UserRegistrationLogic>(() => { return new UserRegistrationLogic(); });
        public static UserRegistrationLogic Instance { get { return instance.Value; } }

        // Registration data set
        private UserRegistration data;

        /// <summary>
        /// These handlers are resolved again on each access.
        /// </summary>
        protected IAlertHandler AlertHandler => InterfacesResolver.Resolve<IAlertHandler>();
        protected IPreferencesHandler PreferencesHandler => InterfacesResolver.Resolve<IPreferencesHandler>();
        protected IRenlaRiaServices RemoteDataService => InterfacesResolver.Resolve<IRenlaRiaServices>();

        /// <summary>
        /// These properties read the current data set, so they change after Reset or a new strength
        /// evaluation.
        /// </summary>
        public string PrivacyUrl => data.PrivacyUrl;

        public PasswordStrengthEnum PasswordStrength => data.PasswordStrength;


        private UserRegistrationLogic(): base()
        {
            // Unlike Reset, the constructor leaves Status at the UserRegistration default.
            data = new UserRegistration();
        }

        public async Task<bool> InsertYourData(string phoneNumber)
        {
            var request = UserRegistrationData.Request.Create(phoneNumber);

            try
            {
                var response = await this.RemoteDataService.RegistrationInsertYourData(request);

                // On success, continue 
                data.SetTicket(response.UIDVerifyCode);
                data.PhoneNumber = phoneNumber;
                // The status moves on to PrivacyPolicy only after the server returns a ticket.
                data.Status = UserRegistrationStatusEnum.PrivacyPolicy;
            }
            catch(Exception ex)
            {
                Common.Exceptions.ExceptionProvider.Instance.ProcessServerExpection(ex);
                return false;
            }
            return true;
        }

        public bool SetPrivacyFlags(bool? first, bool? second)
        {
            data.FirstPrivacy = first;
            data.SecondPrivacy = second;
            // toNext is always true, so the status always moves to SimVerification even when both
            // flags are null.
            bool toNext = true;
            if(toNext)
            {
                // On success, continue 
                data.Status = UserRegistrationStatusEnum.SimVerification;
            }
            return toNext;
        }

        public async Task<bool> SendSimConfirmSms()
        {
            // The privacy flags may still be null here; they are defaulted to false only in
            // SetUserPassword.
            var request = UserRegistrationSendSms.Request.Create(data.Ticket, data.FirstPrivacy, data.SecondPrivacy);

            try
            {
                // The SMS counter is incremented only after the request succeeds.
                await this.RemoteDataService.RegistrationSmsRequest(request);
                // On success, continue 
                data.IncrementSmsCounter();
            }
            catch (Exception ex)
            {
                Common.Exceptions.ExceptionProvider.Instance.ProcessServerExpection(ex);
                return false;
            }
            return true;
        }

        public async Task<bool> EvaluatePasswordStregth(string password)
        {
            var request = UserRegistrationCheckPwd.Request.Create(password);

            try
            {
                // The stored strength is read through PasswordStrength, and a failure leaves the
                // previous value.
                var response = await this.RemoteDataService.RegistrationCheckPwd(request);

                // On success, continue 
                data.SetPasswordStrength(response.Strength);
            }
            catch (Exception ex)
            {
                Common.Exceptions.ExceptionProvider.Instance.ProcessServerExpection(ex);
                return false;
            }
            return true;
        }

        public async Task<bool> ConfirmPhoneNumber(string validationCode)
        {
            // The ticket comes from InsertYourData; the code is stored only if the server accepts
            // it.
            var request = UserRegistrationPin.Request.Create(data.Ticket, validationCode);

            try
            {
                await this.RemoteDataService.RegistrationConfirmPhoneNumber(request);

                // On success, continue 
                data.ValidationCode = validationCode;
            }
            catch (Exception ex)
            {
                Common.Exceptions.ExceptionProvider.Instance.ProcessServerExpection(ex);
                return false;
            }
            return true;
        }

        public async Task<bool> SetUserPassword(string password)
        {
            // Null flags are defaulted to false before sending, so flags of true and null go out
            // as true and false and stay that way in the data.
            if(data.FirstPrivacy == null)
                data.FirstPrivacy = false;
            
            if(data.SecondPrivacy == null)
                data.SecondPrivacy = false;

            var request = UserRegistrationPassword.Request.Create(data.Ticket, password, data.FirstPrivacy, data.SecondPrivacy);

            try
            {
                await this.RemoteDataService.RegistrationSetPassword(request);

                // On success, continue 
                data.Password = password;

                // The registration analytics event is logged only after the server accepts the
                // password.
                this.LogAnalyticsEvent(() =>
                {
                    this.AnalyticsHandler.LogUserRegistration("standard");
                });
            }
            catch (Exception ex)
            {
                Common.Exceptions.ExceptionProvider.Instance.ProcessServerExpection(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A new data set drops the ticket, phone number, flags and password, and restarts at
        /// InsertYourData.
        /// </summary>
        public void Reset()
        {
            data = new UserRegistration();
            data.Status = UserRegistrationStatusEnum.InsertYourData;
        }
    }
}
