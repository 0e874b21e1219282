/*
 * Base credential retrieval view that adds OpenAssistance to the IGeneralView callbacks.
 */
using ZalraLin.RenlaRia.Shared.Common.BaseInterfaces;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.BaseMVP
{
    public interface IRetrieveCredentialsBaseView : IGeneralView
    {
        void OpenAssistance();
    }
}
