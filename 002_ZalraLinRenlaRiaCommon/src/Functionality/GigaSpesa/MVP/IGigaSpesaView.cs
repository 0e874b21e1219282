/*
 * GigaSpesa screen view: cooperative arrays for the initial and refreshed list, confirm button
 * enabling, a confirm dialog built from a popup DTO, error text, navigation, and the selected
 * phone number.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.GigaSpesa;

namespace ZalraLin.RenlaRia.Common.Functionality.GigaSpesa.MVP
{
    public interface IGigaSpesaView : IProgressLoader
    {
        /// <summary>
        /// Sets the first list; RefreshCooperatives takes the same array type for later updates.
        /// </summary>
        void InitListCooperative(GigaSpesaListaCooperativeDto.Cooperativa[] cooperatives);
        void EnableConfirmButton(bool isToShow);
        void RefreshCooperatives(GigaSpesaListaCooperativeDto.Cooperativa[] cooperatives);
        void OpenConfirmDialog(GigaSpesaPopupDto.Response popupObject);
        
        void ShowActivationErrorMessage(string message);
        void NavigateToDashboard();

        void GoBack();
        void SetDescription(string description);
        /// <summary>
        /// The only member returning a value, so the presenter reads the chosen number from the
        /// view.
        /// </summary>
        string GetSelectedPhoneNumber();
    }
}
