/*
 * Decides where the app goes at launch: terms and privacy, the video tutorial, login, the update
 * popup, or a simplified login based on the device's private IP. CheckInitialApp runs these checks
 * in order, stops at the first that sends the user elsewhere, and ends in a fire-and-forget update
 * check. The popup choices are stored in preferences as last version, ignore flag and reminder
 * date, and the next update check reads them back. LiteLogin builds an encrypted token from the IP
 * and a random string and falls back to login on any failure.
 */
using ZalraLin.RenlaRia.Common.Functionality.Autologin;
using ZalraLin.RenlaRia.Common.Functionality.Splash.MVP;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Users;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Common.Utils.Cryptography;
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Managers;
using Newtonsoft.Json;
using ExceptionProvider = ZalraLin.RenlaRia.Common.Exceptions.ExceptionProvider;

namespace ZalraLin.RenlaRia.Common.Functionality.Splash
{
    public class SplashPresenter : AutologinPresenter, ISplashPresenter
    {
        private readonly ISplashView view;

        public SplashPresenter(ISplashView splashView) : base(splashView)
        {
            view = splashView;
        }

        public void CheckInitialApp()
        {
            // Runs first so the monthly review reset happens on every launch, even when the user
            // is then sent to privacy or the tutorial.
            HandleAppReviewMonthlyReset();

            bool skipAppPrivacy = preferencesHandler.GetBoolean("skill_app_terms_and_privacy");
            // Once the terms flag is set, the third-step flag is written the first time only; with
            // the terms flag unset the user goes to privacy and nothing below runs.
            if (skipAppPrivacy && !preferencesHandler.Contains("skip_app_privacy_and_conditions_third_step"))
            {
                preferencesHandler.Set("skip_app_privacy_and_conditions_third_step", true);
            }
            else if(!skipAppPrivacy)
            {
                view.GoToPrivacyAndConditions();
                return;
            }

            bool skipSplashTour = preferencesHandler.GetBoolean("skip_app_tutorial");
            if (!skipSplashTour)
            {
                view.GoToVideoTutorial();
                return;
            }

            // Offline, the update check is skipped and the user goes straight to login.
            if (!ConnectivityUtils.IsInternetConnectionAvailable())
            {
                GoToLogin();
                return;
            }

            // The task is discarded, so this method returns before the update check and what
            // follows it have run.
            _ = CheckUpdateApp();
        }

        private void HandleAppReviewMonthlyReset()
        {
            DateTime latestLogin = DateTime.Now.Date;
            if (preferencesHandler.Contains("LAST_LOGIN"))
            {
                CheckIfShouldResetPreferences(latestLogin, preferencesHandler.GetString("LAST_LOGIN"));
            }
            // Written after the comparison, so each check compares against the previous launch.
            preferencesHandler.Set("LAST_LOGIN", latestLogin.ToString());
        }

        private void CheckIfShouldResetPreferences(DateTime latestLogin, string lastLogin)
        {
            try
            {
                // Resets when the year or month has grown: last stored in March, now April gives 4
                // > 3, while the same month gives no reset. A value that fails to parse is ignored
                // and then overwritten.
                if (latestLogin.Year > DateTime.Parse(lastLogin).Year ||
                    latestLogin.Month > DateTime.Parse(lastLogin).Month)
                {
                    ResetAllReviewPreferences();
                }
            }
            catch (Exception e)
            {
            }
        }

        private void ResetAllReviewPreferences()
        {
            InAppReviewManager.Instance.ClearReviewPreferences();
        }

        private async Task CheckUpdateApp()
        {
            GetPopupUpdate.Response response = await AuthLogic.Instance.GetPopupUpdateService();
            if (response != null && response.ShowAlert)
            {
                bool isEndDate = false;
                string versionNumber = response.Version;

                // A server version newer than the stored one, or a reached reminder date, shows
                // the popup even after remind-me-later.
                bool isAnotherVersion = CheckIfIsAnotherVersion(versionNumber);
                string endDayToUpdate = preferencesHandler.GetString("end_date_to_update");
                if (!string.IsNullOrEmpty(endDayToUpdate))
                {
                    DateTime endDateToUpdate = DateTime.ParseExact(endDayToUpdate,
                        "dd/MM/yyyy",
                        System.Globalization.CultureInfo.InvariantCulture);
                    // The stored date parses to midnight, so the popup comes back from the start
                    // of that day.
                    isEndDate = DateTime.Now.ToLocalTime() >= endDateToUpdate;
                }

                // The popup is skipped only when all three hold: the ignore flag is set, the
                // version is not newer, and the reminder date has not come.
                if (preferencesHandler.GetBoolean("update_popup_ignore") && !isAnotherVersion && !isEndDate)
                {
                    CheckLogin();
                    return;
                }

                view.ShowPopupUpdateVersion(response.Title, response.Description, response.Days, versionNumber);
            }
            else
            {
                CheckLogin();
            }
        }

        public bool CheckIfIsAnotherVersion(string version)
        {
            string lastVersion = preferencesHandler.GetString("update_number_version");
            if (string.IsNullOrEmpty(lastVersion) || string.IsNullOrEmpty(version))
            {
                return false;
            }

            string[] array1 = lastVersion.Split('.');
            string[] array2 = version.Split('.');

            try
            {
                // Only major and minor are compared: against stored "2.3", "2.4" and "3.0" are
                // newer and "2.3.9" is not. A non-numeric part, or a missing minor when the majors
                // match, throws and yields false.
                if (int.Parse(array2[0]) > int.Parse(array1[0]))
                {
                    return true;
                }

                if (int.Parse(array2[0]) == int.Parse(array1[0]) && int.Parse(array2[1]) > int.Parse(array1[1]))
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
            }
            return false;
        }

        private void CalculateDateAlertUpdateVersion()
        {
            string days = preferencesHandler.GetString("day_to_update");
            DateTime now = DateTime.Now.ToLocalTime();

            // Adds the stored day count to now: "7" puts the reminder a week ahead, written as
            // dd/MM/yyyy to match the ParseExact in CheckUpdateApp. An empty or non-numeric value
            // throws here.
            DateTime dayEndForRemind = now.AddDays(Double.Parse(days));
            string formatDate = dayEndForRemind.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);

            preferencesHandler.Set("end_date_to_update", formatDate);
        }

        private void UpdatePreferencesVersionAndPopup(bool showPopup, string version)
        {
            preferencesHandler.Set("update_number_version", version);
            // The parameter is stored under the ignore key: true after remind-me-later, false
            // after update or no-update.
            preferencesHandler.Set("update_popup_ignore", showPopup);
        }

        public void HandleButtonAlertPopup(ActionPopupUpdate actionPopupUpdate, string version, string days = "")
        {
            try
            {
                switch (actionPopupUpdate)
                {
                    case ActionPopupUpdate.UPDATE:
                        // Opens the store and does not continue to login, unlike the other
                        // choices.
                        view.GoToStore();
                        UpdatePreferencesVersionAndPopup(false, version);
                        break;
                    case ActionPopupUpdate.REMIND_ME_LATER:
                        // Stored before CalculateDateAlertUpdateVersion, which reads it back from
                        // preferences.
                        preferencesHandler.Set("day_to_update", days);
                        CalculateDateAlertUpdateVersion();
                        UpdatePreferencesVersionAndPopup(true, version);
                        CheckLogin();
                        break;
                    case ActionPopupUpdate.NO_UPDATE:
                        UpdatePreferencesVersionAndPopup(false, version);
                        CheckLogin();
                        break;
                    default:
                        CheckLogin();
                        break;
                }
            }
            catch (Exception)
            {
                // Any failure, such as an unparsable day count, still continues to login.
                CheckLogin();
            }
        }

        public async Task LiteLogin()
        {
            try
            {
                string privateIp = ConnectivityUtils.GetPrivateIp();
                int countReload = SessionManager.Instance.CountReloadSplash;

                // No private IP, or two or more splash reloads, turns off the login page's
                // simplified-login label and goes to login without calling the server.
                if (privateIp == null || privateIp.Equals(string.Empty) || countReload >= 2)
                {
                    preferencesHandler.Set("label_litelogin_in_loginpage", false);
                    GoToLogin();
                    return;
                }

                string token = HandleIpBeforeSend(privateIp);
                if (string.IsNullOrEmpty(token))
                {
                    throw new Exception("[APP_SEMPLIFIED] encrypt token failed");
                }

                Models.LoginInfo response = await AppSemplifiedLogic.Instance.ExecutePreLoginLite(token);

                if (response != null)
                {
                    // The simplified flag is set before saving and going to the dashboard;
                    // GoToLogin clears it again.
                    deviceHandler.SetAppSemplified(true);
                    view.SaveForm(response, string.Empty, string.Empty, false);
                    await GoToDashboard();
                    return;
                }

                GoToLogin();
            }
            catch (Exception)
            {
                GoToLogin();
            }
        }

        private string HandleIpBeforeSend(string ip)
        {
            string ipWithLowerDot = AddLeadingZeros(ip);

            // Concateno per identificare se è in 3G/4G o WIFi
            string ipWithDot = ConnectivityUtils.IsWifiAvailable() ? $"{ipWithLowerDot}.1" : $"{ipWithLowerDot}.0";

            // Random alfa numeric
            string randomAlfaNumeric = view.GenerateRandomAlphanumerics(5);
            // With random part "aB3xZ" and padded IP P on Wi-Fi, this gives "aB3xZ__P.1__"; on
            // mobile data it ends in ".0__".
            string ipWithAlfaNumeric = $@"{randomAlfaNumeric}__{ipWithDot}__";

            return view.GenerateEncryptedToken(ipWithAlfaNumeric, "YOUR_TOKEN_ENCRYPTION_KEY");
        }

        private string AddLeadingZeros(string ip)
        {
            // Ritrasformo l'ip nel formato 000.xxx.xxx.xxx
            string ipWithLowerDot = string.Empty;

            string[] array = ip.Split('.');
            for (int i = 0; i < array.Length; i++)
            {
                // Each part is padded to three digits, so parts "1", "22" and "333" give
                // "001.022.333"; longer parts stay as they are.
                ipWithLowerDot += array[i].PadLeft(3, '0');
                if (i != (array.Length - 1))
                {
                    ipWithLowerDot += ".";
                }
            }

            return ipWithLowerDot;
        }

        public void GoToLogin()
        {
            // Cleared here so every path to login leaves the simplified mode off.
            deviceHandler.SetAppSemplified(false);
            view.NavigateToLoginSection();
        }
    }
}
