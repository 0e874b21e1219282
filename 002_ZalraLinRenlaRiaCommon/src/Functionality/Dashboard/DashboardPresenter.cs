/*
 * Drives the dashboard view. It loads home data for the selected SIM and registers or deletes the
 * push token according to the device setting. It confirms a notification as read and then opens
 * its action, and it decides whether the gift-data check shows an alert or opens the form. Push
 * state lives in fields, so SetParamsForPushNotificationRegistrationToken and SetAction must run
 * before the calls that use them. Push calls show the loader, hide it in finally and pass failures
 * to ManageException; the gift check ignores failures.
 */
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.BusinessLogic.GigaRegalo;
using ZalraLin.RenlaRia.Common.Functionality.Base;
using ZalraLin.RenlaRia.Common.Functionality.Dashboard.MVP;
using ZalraLin.RenlaRia.Common.Functionality.PushNotification;
using ZalraLin.RenlaRia.Common.Functionality.PushNotification.MVP;
using ZalraLin.RenlaRia.Common.Managers;
using GetHomeInfo = ZalraLin.RenlaRia.Common.Proxies.Dtos.Home.GetHomeInfo;
using PushNotificationConfirmReading = ZalraLin.RenlaRia.Common.Proxies.Dtos.PushNotification.PushNotificationConfirmReading;
using PushNotificationDeleteToken = ZalraLin.RenlaRia.Common.Proxies.Dtos.PushNotification.PushNotificationDeleteToken;
using PushNotificationRegistrationToken = ZalraLin.RenlaRia.Common.Proxies.Dtos.PushNotification.PushNotificationRegistrationToken;
using System;
using System.Threading.Tasks;
using Response = ZalraLin.RenlaRia.Common.Proxies.Dtos.GigaRegalo.GigaRegaloTestiSezione.Response;

namespace ZalraLin.RenlaRia.Common.Functionality.Dashboard
{
    public class DashboardPresenter : BasePresenter<IDashboardView>, IDashboardPresenter
    {
        /// <summary>
        /// Created in the constructor, so every dashboard presenter has its own registration model.
        /// </summary>
        private readonly IFirebasePushNotificationRegistrationModel model;
        private string preferredNumber;
        private string token;
        /// <summary>
        /// Stays false until SetParamsForPushNotificationRegistrationToken passes true, and
        /// registration is skipped while it is false.
        /// </summary>
        private bool canCallRegistrationPushNotificationToken;
        private string action;


        public DashboardPresenter(IDashboardView view) : base(view)
        {
            this.model = new FirebasePushNotificationRegistrationModel();
        }

        /// <summary>
        /// Registration needs both the device setting and the flag; when the setting is off, the
        /// token is deleted regardless of the flag. The returned tasks are not awaited.
        /// </summary>
        public void MakeCallsPushNotificationToken()
        {
            if (cnl.CheckIfPushNotificationIsEnabled())
            {
                if (canCallRegistrationPushNotificationToken)
                {
                    CallRegistrationPushNoticationToken();
                }
            }
            else
            {
                CallDeletePushNoticationToken();
            }
        }

        public void SetParamsForPushNotificationRegistrationToken(string preferredNumber, string token, bool canCallRegistrationPushNotificationToken)
        {
            this.preferredNumber = preferredNumber;
            this.token = token;
            this.canCallRegistrationPushNotificationToken = canCallRegistrationPushNotificationToken;
        }
        
        public void SetAction(string action)
        {
            this.action = action;
        }
        
        /// <summary>
        /// The token parameter hides the stored field, so the argument is what gets sent. The link
        /// opened afterwards is the one stored by SetAction, and it opens only if the confirm call
        /// succeeds.
        /// </summary>
        public async Task CallConfirmReadingPushNotification(string idMessage, string token)
        {
            cnl.UpdateLoader(true);

            try
            {

                var request = PushNotificationConfirmReading.Request.Create(token, idMessage);
                await this.model.CallConfirmReadingPushNotification(request);
                OpenSectionFromDeepLink(action);
            }
            catch (Exception e)
            {
                cnl.ManageException(e);
            }
            finally
            {
                cnl.UpdateLoader(false);
            }
        }

        public async Task CallRegistrationPushNoticationToken()
        {
            cnl.UpdateLoader(true);
            try
            {

                var request = PushNotificationRegistrationToken.Request.Create(this.token, this.preferredNumber);
                await this.model.CallRegistrationPushNoticationToken(request);
                // A successful registration writes false and a successful delete writes true; a
                // failed call leaves the preference as it was.
                cnl.SetPrefKeyForSaveFirebaseToken(false);
            }
            catch (Exception e)
            {
                cnl.ManageException(e);
            }
            finally
            {
                cnl.UpdateLoader(false);
            }
        }

        public async Task CallDeletePushNoticationToken()
        {
            cnl.UpdateLoader(true);
            try
            {
                var request = PushNotificationDeleteToken.Request.Create(this.token);
                await this.model.CallDeletePushNoticationToken(request);
                cnl.SetPrefKeyForSaveFirebaseToken(true);
            }
            catch (Exception e)
            {
                cnl.ManageException(e);
            }
            finally
            {
                cnl.UpdateLoader(false);
            }
        }

        public void OpenSectionFromDeepLink(string action)
        {
            if (action != null)
            {
                if (action.StartsWith("renlaria://"))
                {
                    int startIndex = action.IndexOf('=');
                    string result = action.Substring(startIndex + 1);
                    cnl.OpenSectionFromDeepLink(result);
                }
                else
                {
                    cnl.OpenLinkInExternalBrowser(action);
                }
            }
        }

        public override async Task OnReady()
        {
            cnl.SetInitialComponents();
        }

        public async Task RefreshDataHome(string selectedSimNumber, bool isSwipe)
        {
            GetHomeInfo.Response result = null;
            // Only a non-swipe load is tracked for in-app review: it is marked OK for a non-null
            // result and KO for null. If V2Home throws, the exception propagates and nothing is
            // recorded.
            if(!isSwipe)
            {
                InAppReviewProvider.Instance.RegistrationService("v2/home");
                result = await UserInfoLogic.Instance.V2Home(selectedSimNumber);
                InAppReviewProvider.Instance.Update("v2/home", result != null ? StatusServiceDictionary.OK : StatusServiceDictionary.KO);
            }
            else
            {
                result = await UserInfoLogic.Instance.V2HomeSwipe(selectedSimNumber);
            }
            // The view receives the result even when it is null.
            cnl.UpdateDataHome(result, isSwipe, selectedSimNumber);
        }

        /// <summary>
        /// An explicit interface implementation, so it is reachable only through
        /// IDashboardPresenter. A null response or any exception leaves the view unchanged apart
        /// from hiding the loader.
        /// </summary>
        async Task IDashboardPresenter.CallGigaRegaloTestiSezione()
        {
            cnl.UpdateLoader(true);
            try
            {
                Response response = await GigaRegaloLogic.Instance.CallGigaRegaloTestiSezione(UserSimLogic.Instance.SelectedSim.PhoneNumber, true);
                if (response != null)
                {
                    Console.WriteLine("IsshowPopupAlert"+response.IsshowPopupAlert.ToString());
                    if (response.IsshowPopupAlert)
                    {
                        // The popup title and text come from the response; when no popup is
                        // flagged, the gift form opens instead.
                        alertHandler.AlertOk(response.TestoPopupAlert, null, response.TitoloPopupAlert);
                    }
                    else
                    {
                        cnl.OnGoToGigaRegaloForm();
                    }
                }
            }
            catch (Exception e)
            {
            }
            finally
            {
                cnl.UpdateLoader(false);
            }
        }

        public override void OnFinish()
        {
        }
    }
}
