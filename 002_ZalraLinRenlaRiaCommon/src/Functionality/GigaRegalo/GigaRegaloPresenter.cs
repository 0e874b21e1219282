/*
 * Runs the gift-data form. OnReady shows the section description for the selected SIM, and each
 * edit of the number is validated and stored. The check button verifies a number and opens a
 * confirm popup, and confirming sends the gift and returns to the dashboard. The number sent is
 * the one OnChangedPhoneNumber stored, not the one passed to the check button. A successful send
 * sets EnableShowAlert and keeps the response so that OnFinish can show its alert.
 */
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.BusinessLogic.GigaRegalo;
using ZalraLin.RenlaRia.Common.Functionality.Base;
using ZalraLin.RenlaRia.Common.Functionality.GenericPopUp.MVP;
using ZalraLin.RenlaRia.Common.Functionality.GigaRegalo.Interfaces;
using ZalraLin.RenlaRia.Common.Utils;
using System;
using System.Threading.Tasks;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.GigaRegalo.GigaRegaloRegalaGiga;

namespace ZalraLin.RenlaRia.Common.Functionality.GigaRegalo
{
    public class GigaRegaloPresenter : BasePresenter<IGigaRegaloView>, IGigaRegaloPresenter, IGenericPopUpPresenter
    {
        private string _phoneNumberReceiver;
        /// <summary>
        /// Set by the popup confirmation and read by OnFinish.
        /// </summary>
        private Response response;

        public GigaRegaloPresenter(IGigaRegaloView view) : base(view) { }

        public override async Task OnReady()
        {
            cnl.ShowProgressLoader(true, true);
            try
            {
                // This local variable hides the field, so the field is left untouched here.
                var response = await GigaRegaloLogic.Instance.CallGigaRegaloTestiSezione(UserSimLogic.Instance.SelectedSim.PhoneNumber, true);
                if (response != null)
                {
                    cnl.SetDescriptionFromActivate(response.TestiForm);
                }
            }
            catch (Exception e)
            {
            }
            finally
            {
                cnl.ShowProgressLoader(false, true);
            }
        }

        async Task IGigaRegaloPresenter.OnButtonCheckNumeroClicked(string phoneNumberToActivate)
        {
            cnl.ShowProgressLoader(true, false);
            try
            {
                // Both calls run in turn for the typed number: the popup texts come from the first
                // and the go-ahead from the second.
                var responseTestiSezione = await GigaRegaloLogic.Instance.CallGigaRegaloTestiSezione(phoneNumberToActivate, false);
                var responseCheckNumber = await GigaRegaloLogic.Instance.CallGigaRegaloCheckNumero(phoneNumberToActivate);

                if (responseCheckNumber)
                {
                    cnl.GoToPopupConfirm(responseTestiSezione.TestiPopup);
                }
            }
            catch (Exception e)
            {
            }
            finally
            {
                cnl.ShowProgressLoader(false, false);
            }
        }

        string IGigaRegaloPresenter.CleanPhoneBookNumber(string phoneNumber)
        {
            return ValidPhoneNumberHelper.CleanPhoneBookNumber(phoneNumber);
        }

        void IGigaRegaloPresenter.OnChangedPhoneNumber(string phoneNumber)
        {
            bool validPhoneNumber = ValidPhoneNumberHelper.IsValidPhoneNumber(phoneNumber);
            // An invalid number stores an empty string and disables the activation button.
            _phoneNumberReceiver = validPhoneNumber ? phoneNumber : "";
            cnl.EnableActivationButton(validPhoneNumber);
        }

        async Task IGenericPopUpPresenter.OnPopupConfirmButtonClicked()
        {
            cnl.ShowProgressLoader(true, false);
            try
            {
                // The second argument is always an empty string here.
                response = await GigaRegaloLogic.Instance.CallRegalaGiga(_phoneNumberReceiver, "");
                if (response != null)
                {
                    cnl.GoToDashboard();
                    EnableShowAlert = true;
                }
            }
            catch (Exception e)
            {
            }
            finally
            {
                cnl.ShowProgressLoader(false, false);
            }
        }

        public override void OnFinish()
        {
            // In this class, EnableShowAlert is set only after a non-null response, so response is
            // filled in by the time this runs.
            if (EnableShowAlert) alertHandler.AlertOk(response.TestoPopupAlert, null, response.TitoloPopupAlert);
        }
    }
}
