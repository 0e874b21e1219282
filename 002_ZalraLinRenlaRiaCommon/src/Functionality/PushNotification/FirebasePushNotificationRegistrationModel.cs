/*
 * Wraps the three push-token remote calls: confirm reading, delete token and register token. Each
 * follows the same pattern. It registers its service key with InAppReviewProvider before the call,
 * marks that key OK after a successful response, and marks it KO on failure before rethrowing.
 * Callers therefore still receive the failure.
 */
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Functionality.PushNotification.MVP;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.PushNotification;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Common.Managers;

namespace ZalraLin.RenlaRia.Common.Functionality.PushNotification
{
    public class FirebasePushNotificationRegistrationModel : IFirebasePushNotificationRegistrationModel
    {
        /// <summary>
        /// Resolved again on every access, so each call uses whatever implementation is registered
        /// at that moment.
        /// </summary>
        private IRenlaRiaServices RemoteDataService
        {
            get { return InterfacesResolver.Resolve<IRenlaRiaServices>(); }
        }

        public async Task<PushNotificationConfirmReading.Response> CallConfirmReadingPushNotification(PushNotificationConfirmReading.Request request)
        {
            // Registration comes before the try, so a failure here is not marked KO.
            InAppReviewProvider.Instance.RegistrationService("v0/firebase/confermalettura");
            try
            {
                var confirmReadingPushNotificationResponse = await RemoteDataService.ConfirmReadingPushNotification(request);
                InAppReviewProvider.Instance.Update("v0/firebase/confermalettura", StatusServiceDictionary.OK);
                return confirmReadingPushNotificationResponse;
            }
            catch (Exception ex)
            {
                InAppReviewProvider.Instance.Update("v0/firebase/confermalettura", StatusServiceDictionary.KO);
                // The status is updated first, so the provider records the failure before the
                // caller sees it.
                throw ex;
            }
        }

        public async Task<PushNotificationDeleteToken.Response> CallDeletePushNoticationToken(PushNotificationDeleteToken.Request request)
        {
            // Same pattern as the confirm-reading call, keyed by the delete service path.
            InAppReviewProvider.Instance.RegistrationService("v0/firebase/cancella");
            try
            {
                var deleteFirebaseTokenResponse = await RemoteDataService.DeleteFirebaseToken(request);
                InAppReviewProvider.Instance.Update("v0/firebase/cancella", StatusServiceDictionary.OK);
                return deleteFirebaseTokenResponse;
            }
            catch (Exception ex)
            {
                InAppReviewProvider.Instance.Update("v0/firebase/cancella", StatusServiceDictionary.KO);
                throw ex;
            }
        }
        

        public async Task<PushNotificationRegistrationToken.Response> CallRegistrationPushNoticationToken(PushNotificationRegistrationToken.Request request)
        {
            // Same pattern again, keyed by the registration service path.
            InAppReviewProvider.Instance.RegistrationService("v0/firebase/registrazione");
            try
            {
                var registrationFirebaseTokenResponse = await RemoteDataService.RegistrationFirebaseToken(request);
                InAppReviewProvider.Instance.Update("v0/firebase/registrazione", StatusServiceDictionary.OK);
                return registrationFirebaseTokenResponse;
            }
            catch (Exception ex)
            {
                InAppReviewProvider.Instance.Update("v0/firebase/registrazione", StatusServiceDictionary.KO);
                throw ex;
            }
        }

    }
}
