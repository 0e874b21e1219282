/*
 * Drives the OTP step of credential recovery. It requests a code when the view opens, verifies the
 * code the user types, and then either resets the password or reports a social login. The phone
 * number and verify-code UID come from the constructor. A successful check adds the reset UID and
 * a verified flag, which later Continue presses reuse. Each request carries a SHA-1 signature
 * built from these fields, and each async step shows the view's loader and sends failures to the
 * view's ManageException.
 */
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.BaseMVP;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.MVP;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.OTPView.MVP;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.RetrieveCredentials;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Common.Utils.Cryptography;
using System;

namespace ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.OTPView
{
    public class RetrieveCredentialsSendOTPPresenter : IRetrieveCredentialsOTPPresenter
    {
        private IRetrieveCredentialsOTPView view;
        private IRetrieveCredentialsOTPModel model;
        private IRetrieveCredentialsInsertUserModel insertUserModel;

        private string phoneNumber;
        /// <summary>
        /// Replaced by the value the view passes to ActionButtonContinue before each verification,
        /// so signatures use the UID the view last passed in.
        /// </summary>
        private string uidVerifyCode;
        private string uidResetPassword;
        /// <summary>
        /// Set together with uidResetPassword after a successful check; while both are present,
        /// Continue retries only the password reset instead of sending the OTP again.
        /// </summary>
        private bool isVerifiedCode;

        private RetrieveCredentialsSendOTP.Response.LoginSocial loginSocial;

        public RetrieveCredentialsSendOTPPresenter(IRetrieveCredentialsOTPView view, string uidVerifyCode, string phoneNumber)
        {
            this.view = view;

            model = new RetrieveCredentialsSendOTPModel();
            insertUserModel = new RetrieveCredentialsInsertUserModel();

            this.uidVerifyCode = uidVerifyCode;
            this.phoneNumber = phoneNumber;
        }

        public void ActionButtonContinue(string OTP, string uidVerifyCode)
        {
            // An empty code shows an alert instead of calling the server.
            if(OTP.Length > 0)
            {
                if(isVerifiedCode && !string.IsNullOrEmpty(uidResetPassword))
                {
                    ResetPassword(uidResetPassword);
                } else
                {
                    CheckVerifyCode(OTP, uidVerifyCode);
                }
            }
            else
            {
                view.ShowSimpleAlert("Prima di procedere completa tutti i campi.");
            }
        }

        private async void CheckVerifyCode(string OTP, string uidVerifyCode)
        {
            // Stored before the signature is built, because GetSignatureVerifyCode reads the
            // field, not the parameter.
            this.uidVerifyCode = uidVerifyCode;

            view.UpdateLoader(true);
            try
            {
                var signatureVerifyCode = GetSignatureVerifyCode(OTP);

                RetrieveCredentialsSendOTP.Request request = new RetrieveCredentialsSendOTP.Request(
                        phoneNumber,
                        OTP,
                        uidVerifyCode,
                        signatureVerifyCode );

                var response = await model.SendOTPRetrieveCredentials(request);

                // Reached only when the call did not throw, so a failed check leaves the flag
                // unchanged and the next Continue verifies again.
                isVerifiedCode = true;
                uidResetPassword = response.UIDResetPassword;

                InterfacesResolver.Resolve<IAnalyticsHandler>().RecCredStep2();

                // A standard registration goes straight to the reset with the UID just received;
                // otherwise the social-login details are kept for RetrieveLoginSocial and the view
                // is notified.
                if (response.RegistrationStandard)
                {
                    ResetPassword(response.UIDResetPassword);
                }
                else
                {
                    loginSocial = response.LoginSocialUsername;
                    view.NotifyLoginSocial();
                }
            }
            catch (Exception e)
            {
                view.ManageException(e);
            }
            finally
            {
                view.UpdateLoader(false);
            }
        }

        public void ActionOpenAssistance()
        {
            view.OpenAssistance();
        }

        public void OnOTPValueChanged(string otp)
        {
            // Enabled only beyond four characters: "1234" keeps the button disabled, "12345"
            // enables it.
            view.EnabledButtonSendOTP(otp.Length>4);
        }

        public void OnViewReady()
        {
            view.EnabledButtonSendOTP(false);

            ResendOTP();
        }

        public async void ResendOTP()
        {
            view.UpdateLoader(true);
            try
            {
                // Built from the stored verify-code UID; the new UID in the response goes only to
                // the view, which passes it back on the next Continue.
                var request = new RetrieveCredentialsSendUsername.Request(uidVerifyCode);
                var response = await insertUserModel.SendUsernameRetrieveCredentials(request);
                view.UpdateUIDVerifyCode(response.UIDVerifyCode);
            }
            catch (Exception e)
            {
                view.ManageException(e);
            }
            finally
            {
                view.UpdateLoader(false);
            }
        }

        public  async void SendOTPOnMail()
        {
            view.UpdateLoader(true);
            try
            {
                // Identified by phone number only; the returned UID reaches the presenter the same
                // way as in ResendOTP.
                RetrieveCredentialsSendVerifyCodeOnMail.Request request = new RetrieveCredentialsSendVerifyCodeOnMail.Request(phoneNumber);
                var response = await model.SendOTPOnMail(request);
                view.UpdateUIDVerifyCode(response.UIDVerifyCode);
            }
            catch (Exception e)
            {
                view.ManageException(e);
            }
            finally
            {
                view.UpdateLoader(false);
            }
        }

        private async void ResetPassword(string UIDResetPassword)
        {
            view.UpdateLoader(true);

            try
            {
                var signatureVerifyCode = GetSignatureResetPassword(UIDResetPassword);

                RetrieveCredentialsResetPassword.Request request = new RetrieveCredentialsResetPassword.Request(
                    uidVerifyCode,
                    UIDResetPassword,
                    signatureVerifyCode);

                var response = await model.ResetPassword(request);

                // Local login data is synced from the response before OTPVerified is called; if
                // either step throws, the kept reset UID lets the next Continue retry the reset
                // alone.
                LoginInfoLogic.Instance.SyncLocalData(response);

                view.OTPVerified();
            }
            catch (Exception e)
            {
                view.ManageException(e);
            }
            finally
            {
                view.UpdateLoader(false);
            }
        }

        private string GetSignatureVerifyCode(string OTP)
        {
            // Joins a fixed secret, the phone number, the OTP and the verify-code UID with commas
            // and returns their SHA-1 hash.
            return HashHelper.Sha1($",YOUR_SIGNATURE_SECRET,{phoneNumber},{OTP},{uidVerifyCode}");
        }

        private string GetSignatureResetPassword(string uidResetPassword)
        {
            // Same scheme for the reset: the secret, the verify-code UID and the reset UID,
            // comma-joined and hashed.
            return HashHelper.Sha1($",YOUR_SIGNATURE_SECRET,{uidVerifyCode},{uidResetPassword}");
        }

        /// <summary>
        /// Null until a check returns a non-standard registration.
        /// </summary>
        public RetrieveCredentialsSendOTP.Response.LoginSocial RetrieveLoginSocial()
        {
            return loginSocial;
        }
    }
}
