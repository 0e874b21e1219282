/*
 * Modal presenter whose only addition is an awaitable handler for its action button.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.GenericModal.MVP
{
    public interface IGenericModalPresenter : IBasePresenter
    {
        Task HandleActionButton();
    }
}
