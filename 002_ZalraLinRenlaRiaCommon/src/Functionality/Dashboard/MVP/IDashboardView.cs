/*
 * Dashboard view extending the general view with initial setup, a push-permission check, deep-link
 * and external browser opening, home data updates and GigaRegalo entry points.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Home.GetHomeInfo;

namespace ZalraLin.RenlaRia.Common.Functionality.Dashboard.MVP
{
    public interface IDashboardView: IGeneralView
    {
        void SetInitialComponents();
        bool CheckIfPushNotificationIsEnabled();
        void SetPrefKeyForSaveFirebaseToken(bool value);

        void OpenSectionFromDeepLink(string deepLink);
        void OpenLinkInExternalBrowser(string action);

        /// <summary>
        /// Receives the home Response with the same isSwipe flag and number that the presenter's
        /// RefreshDataHome takes.
        /// </summary>
        void UpdateDataHome(Response res, bool isSwipe, string selectedNumber);
        void GigaRegaloClicked();
        void OnGoToGigaRegaloForm();
    }
}
