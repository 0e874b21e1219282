/*
 * GigaRegalo form view: loader, back and dashboard navigation, activation button enabled by phone
 * number validity, and popup and form texts taken from GigaRegaloTestiSezione.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.GigaRegalo;

namespace ZalraLin.RenlaRia.Common.Functionality.GigaRegalo.Interfaces
{
    public interface IGigaRegaloView: IProgressLoader
    {
        void GoBack();
        void EnableActivationButton(bool isValidPhoneNumber);
        void GoToPopupConfirm(GigaRegaloTestiSezione.TestiPopup testiPopup);
        void GoToDashboard();
        void SetDescriptionFromActivate(GigaRegaloTestiSezione.TestiForm testiForm);
    }
}
