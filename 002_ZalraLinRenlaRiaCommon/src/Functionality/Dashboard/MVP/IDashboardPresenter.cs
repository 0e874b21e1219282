/*
 * Dashboard presenter covering push token registration and read confirmation, opening a section
 * from a deep-link action, and refreshing home data for a selected SIM number.
 */
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.BaseInterfaces;

namespace ZalraLin.RenlaRia.Common.Functionality.Dashboard.MVP
{
    public interface IDashboardPresenter : IBasePresenter
    {
        Task CallRegistrationPushNoticationToken();
        Task CallConfirmReadingPushNotification(string idMessage, string token);
        /// <summary>
        /// Returns void, so it only takes the number, token and flag; the awaitable registration is
        /// the separate parameterless call above.
        /// </summary>
        void SetParamsForPushNotificationRegistrationToken(string preferredNumber, string token, bool canCallRegistrationPushNotificationToken);
        void MakeCallsPushNotificationToken();
        
        void OpenSectionFromDeepLink(string action);
        void SetAction(string action);

        /// <summary>
        /// The number and isSwipe flag match the pair that IDashboardView.UpdateDataHome receives
        /// along with the home Response.
        /// </summary>
        Task RefreshDataHome(string selectedSimNumber, bool isSwipe);
        Task CallGigaRegaloTestiSezione();
    }
}
