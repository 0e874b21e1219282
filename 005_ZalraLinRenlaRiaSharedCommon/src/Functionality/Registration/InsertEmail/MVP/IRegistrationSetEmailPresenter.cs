/*
 * Presenter contract driven by email and repeated-email edits and by the continue action;
 * GetRegistrationCompletedInfo returns the RegistrationCompletedInfo type from the
 * RegistrationDoRegistration DTOs.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationDoRegistration;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.InsertEmail.MVP
{
    public interface IRegistrationSetEmailPresenter
    {
        void EmailValueChanged(string email);
        void RepeatMailValueChanged(string repeatedMail);
        void ActionButtonContinue();
        void OnViewReady();       
        RegistrationCompletedInfo GetRegistrationCompletedInfo();
    }
}
