/*
 * Login view extending the autologin view with form fields the presenter reads and writes,
 * mandatory-field error texts, form saving, password recovery, biometrics and deep-link handling.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.Functionality.Autologin.MVP;
using ZalraLin.RenlaRia.Common.Models;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Login.MVP
{
    public interface ILoginView : IAutologinView
    {
        bool visibilityLabelAppSemplified { get; set; }

        string usernameForm { get; set; }
        string passwordForm { get; set; }
        /// <summary>
        /// Get-only: the view supplies these error texts and the presenter cannot set them.
        /// </summary>
        string errorUsernameMandatory { get; }
        string errorPasswordMandatory { get; }

        void CallSaveForm(LoginInfo response);
        void GoToPasswordRecoveryView();
        Task ShowBiometricsDialog();
        void HandleDeeplink();
    }
}
