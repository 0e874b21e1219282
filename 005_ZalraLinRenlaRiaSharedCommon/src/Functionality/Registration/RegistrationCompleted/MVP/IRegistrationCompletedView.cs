/*
 * View contract that declares loader and exception members matching IGeneralView without extending
 * it, plus a login button toggle and autologin success.
 */
using System;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.RegistrationCompleted.MVP
{
    public interface IRegistrationCompletedView
    {
        void EnableButtonReturnToLogin(bool enable);
        void OnUpdateLoader(bool isShow);
        void ManageException(Exception e);
        void DoAutologinOk();
    }
}
