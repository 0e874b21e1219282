/*
 * Presenter contract for the SIM association completion step, with one asynchronous data update.
 */
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.SimAssociation.MVP
{
    public interface ISimAssociationCompletedPresenter
    {
        Task UpdateDataSim();
    }
}
