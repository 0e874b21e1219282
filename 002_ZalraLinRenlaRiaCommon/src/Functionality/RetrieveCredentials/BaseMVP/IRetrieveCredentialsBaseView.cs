/*
 * Shared view contract for credential-retrieval screens, adding an assistance opener to
 * IGeneralView.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;

namespace ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.BaseMVP
{
    public interface IRetrieveCredentialsBaseView : IGeneralView
    {
        void OpenAssistance();
    }
}
