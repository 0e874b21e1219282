/*
 * Email step presenter: change handlers for the email and its repetition, a continue action, a
 * ready hook, and a getter returning a RegistrationCompletedInfo.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.InsertEmail.MVP
{
    public interface IRegistrationSetEmailPresenter
    {
        void EmailValueChanged(string email);
        void RepeatMailValueChanged(string repeatedMail);
        void ActionButtonContinue();
        void OnViewReady();
        RegistrationDoRegistration.RegistrationCompletedInfo GetRegistrationCompletedInfo();

    }
}
