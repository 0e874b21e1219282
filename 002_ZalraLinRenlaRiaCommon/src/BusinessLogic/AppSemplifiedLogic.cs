/*
 * Holds the lite-access flag and runs the lite login. The flag is kept in preferences, so it
 * outlives this singleton. While the flag is set, CheckVisibleSection is false and
 * CheckNavigationSection refuses navigation. ExecutePreLoginLite chains the pre-login and login
 * calls, then stores the result through LoginInfoLogic.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Functionality.AppSemplified.MVP;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.AppSemplified;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    /// <summary>
    /// The simplified ("lite") access: a login from the mobile network without credentials,
    /// which gives access to a reduced set of sections.
    /// </summary>
    public class AppSemplifiedLogic : BaseLogic
    {
        private const string PREF_KEY_IS_APP_SEMPLIFIED = "is_app_semplified";

        private static readonly Lazy<AppSemplifiedLogic> instance = new Lazy<AppSemplifiedLogic>(() => new AppSemplifiedLogic());
        public static AppSemplifiedLogic Instance => instance.Value;

        private AppSemplifiedLogic() { }

        public bool IsAppSemplified => PreferencesHandler.GetBoolean(PREF_KEY_IS_APP_SEMPLIFIED);

        public bool CheckVisibleSection => !IsAppSemplified;

        public void SetIsAppSemplified(bool isLite)
        {
            PreferencesHandler.Set(PREF_KEY_IS_APP_SEMPLIFIED, isLite);
        }

        public bool CheckNavigationSection(IAppSemplifiedView view)
        {
            if (CheckVisibleSection)
                return true;

            // A null view makes the refusal silent; the method still returns false.
            view?.ShowAlertAccessDenied();
            return false;
        }

        public async Task<LoginInfo> ExecutePreLoginLite(string token)
        {
            // The pre-login reply's tokenLite goes, together with the original token, into the
            // login call. A failure in the first call stops the second.
            var prelogin = await RemoteDataService.ExecPreLoginLite(AppSemplifiedPreloginDto.Request.Create(token));
            var login = await RemoteDataService.ExecLoginLite(AppSemplifiedLoginDto.Request.Create(prelogin.tokenLite, token));
            LoginInfoLogic.Instance.SyncLocalData(login);
            // Returns the first login info held after the sync, or null when none is stored.
            return LoginInfoLogic.Instance.Get().FirstOrDefault();
        }
    }
}
