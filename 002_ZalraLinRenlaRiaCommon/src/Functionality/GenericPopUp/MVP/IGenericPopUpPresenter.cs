/*
 * Popup presenter adding an awaitable confirm handler; the GigaRegalo and GigaSpesa presenters
 * extend it.
 */
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.BaseInterfaces;

namespace ZalraLin.RenlaRia.Common.Functionality.GenericPopUp.MVP
{
    public interface IGenericPopUpPresenter : IBasePresenter
    {
        Task OnPopupConfirmButtonClicked();
    }
}
