/*
 * View contract for SIM association completion: a progress loader plus navigation to the
 * dashboard.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;

namespace ZalraLin.RenlaRia.Common.Functionality.SimAssociation.MVP
{
    public interface ISimAssociationCompletedView : IProgressLoader
    {
        void GoToDashboard();
    }
}
