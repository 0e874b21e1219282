/*
 * Presenter lifecycle: an awaitable ready step and a synchronous finish step.
 */
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.BaseInterfaces
{
    public interface IBasePresenter
    {
        Task OnReady();
        void OnFinish();
    }
}
