/*
 * eSIM contract: an availability check with an optional delegate, activation from an EsimInfo,
 * closing the landing and starting a custom loader.
 */
using ZalraLin.RenlaRia.Common.Utils.eSim.ESimInfo;

namespace ZalraLin.RenlaRia.Common.Handlers
{
    public interface IESimHandler
    {
        bool CheckESimAvailable(IEsimHandlerDelegate eSimDelegate = null);

        void ActivateEsim(EsimInfo eSimInfo);

        void CloseEsimLanding();

        void StartCustomLoader();
    }

    /// <summary>
    /// The delegate receives an Action argument.
    /// </summary>
    public interface IEsimHandlerDelegate
    {
        void CloseAndDelegateActionEsim(System.Action a);
    }
}
