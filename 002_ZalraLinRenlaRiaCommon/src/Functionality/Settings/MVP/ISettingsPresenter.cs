/*
 * Settings presenter contract. It combines the generic pop-up and base presenter contracts and
 * adds an asynchronous account-removal action.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.Functionality.GenericPopUp.MVP;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Settings.MVP
{
    public interface ISettingsPresenter :
        IGenericPopUpPresenter,
        IBasePresenter

    {
        Task OnRemoveAccountButtonClicked();
    }
}
