/*
 * Extends the popup presenter with handling for a target phone number: an awaitable check, a
 * synchronous cleaning step and a change handler.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.Functionality.GenericPopUp.MVP;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.GigaRegalo.Interfaces
{
    public interface IGigaRegaloPresenter : IGenericPopUpPresenter
    {
        Task OnButtonCheckNumeroClicked(string phoneNumberToActivate);
        /// <summary>
        /// Returns the cleaned string rather than updating the view, so the caller uses the result
        /// directly.
        /// </summary>
        string CleanPhoneBookNumber(string phoneNumber);
        void OnChangedPhoneNumber(string phoneNumber);
    }
}
