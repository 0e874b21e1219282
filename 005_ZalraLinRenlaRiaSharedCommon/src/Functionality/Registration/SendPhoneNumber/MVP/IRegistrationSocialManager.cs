/*
 * Starts a Facebook, Google or Twitter login, each reporting through the
 * IRegistrationSocialManagerDelegate passed to that call.
 */
namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SendPhoneNumber.MVP
{
    public interface IRegistrationSocialManager
    {
        void DoSocialFacebookLogin(IRegistrationSocialManagerDelegate socialManagerDelegate);
        void DoSocialGoogleLogin(IRegistrationSocialManagerDelegate socialManagerDelegate);
        void DoSocialTwitterLogin(IRegistrationSocialManagerDelegate socialManagerDelegate);
    }
}
