/*
 * Picks the start-up path from stored login preferences: a fingerprint prompt, a direct dashboard
 * login, or the normal login screen.
 */
using ZalraLin.RenlaRia.Common.Functionality.Autologin.MVP;
using ZalraLin.RenlaRia.Common.Functionality.Base;
using ZalraLin.RenlaRia.Common.Utils;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Autologin
{
    public class AutologinPresenter : BaseLoginPresenter<IAutologinView>, IAutologinPresenter
    {
        public AutologinPresenter(IAutologinView view) : base(view) { }

        public override async Task OnReady()
        {
            cnl.ShowProgressLoader(false);
        }

        public void CheckLogin()
        {
            var rememberme = preferencesHandler.GetBoolean("login_remember_me", false);
            var finger = preferencesHandler.GetBoolean("enable_fingerprint", false);

            // Fingerprint also needs remember-me; without a connection, both branches fall through
            // to ContinueLogin.
            if (rememberme && finger && ConnectivityUtils.IsInternetConnectionAvailable())
            {
                cnl.AlertFingerPrintEnable();
            }
            else if (rememberme && ConnectivityUtils.IsInternetConnectionAvailable())
            {
                // Runs on the thread pool and is not awaited, so CheckLogin returns at once.
                var dashBoardTask = Task.Run(() => GoToDashboard());
            }
            else
            {
                cnl.ContinueLogin();
            }
        }

        public async Task GoToDashboard()
        {
            cnl.ShowProgressLoader(true);
            // FlowLoginToDashboard catches its own exceptions, so the loader is hidden after a
            // failed login as well.
            await FlowLoginToDashboard();
            cnl.ShowProgressLoader(false);
        }

        public override void OnFinish()
        {
        }
    }
}
