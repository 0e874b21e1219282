/*
 * Extends the popup presenter with a synchronous cooperative selection, passed as a
 * GigaSpesaListaCooperativeDto.Cooperativa, and an awaitable activation handler.
 */
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.Functionality.GenericPopUp.MVP;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.GigaSpesa;

namespace ZalraLin.RenlaRia.Common.Functionality.GigaSpesa.MVP
{
    public interface IGigaSpesaPresenter : IGenericPopUpPresenter
    {
        void OnCooperativeSelected(GigaSpesaListaCooperativeDto.Cooperativa selectedCooperative);
        Task OnFormActivationButtonClicked();
    }
}
