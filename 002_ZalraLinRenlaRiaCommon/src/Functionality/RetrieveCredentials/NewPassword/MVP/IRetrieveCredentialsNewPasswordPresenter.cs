/*
 * Presenter contract for the new-password screen. It combines the retrieval base presenter with
 * the base login and base presenter contracts.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.BaseMVP;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationDoRegistration;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.NewPassword.MVP
{
    public interface IRetrieveCredentialsNewPasswordPresenter :
        IRetrieveCredentialsBasePresenter,
        IBaseLoginPresenter,
        IBasePresenter
    {
        /// <summary>
        /// The password and its repetition are reported through separate change methods.
        /// </summary>
        void PasswordValueChanged(string password);

        Task ActionButtonSetPassword();

        void RepeatPasswordValueChanged(string repeatedPassword);

        /// <summary>
        /// Returns RegistrationCompletedInfo, a type statically imported from the
        /// RegistrationDoRegistration DTOs.
        /// </summary>
        RegistrationCompletedInfo GetRegistrationCompletedInfo();
    }
}
