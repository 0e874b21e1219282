/*
 * Extends the base presenter lifecycle with one awaitable step that moves a login flow to the
 * dashboard.
 */
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.BaseInterfaces
{
    public interface IBaseLoginPresenter : IBasePresenter
    {
        Task FlowLoginToDashboard();
    }
}
