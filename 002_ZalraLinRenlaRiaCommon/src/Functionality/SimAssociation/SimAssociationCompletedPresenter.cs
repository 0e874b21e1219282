/*
 * After a SIM association completes, refreshes the user's local SIM data and then opens the
 * dashboard. Navigation sits in the finally block, so the dashboard opens whether the sync
 * succeeds or throws, and errors are ignored.
 */
using System;
using ZalraLin.RenlaRia.Common.Functionality.Base;
using ZalraLin.RenlaRia.Common.Functionality.SimAssociation.MVP;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Common.Functionality.SimAssociation
{
    public class SimAssociationCompletedPresenter : BasePresenter<ISimAssociationCompletedView>, ISimAssociationCompletedPresenter
    {
        public SimAssociationCompletedPresenter(ISimAssociationCompletedView view) : base(view)
        {
        }

        public override void OnFinish()
        {
        }

        public override async Task OnReady()
        {
        }

        async Task ISimAssociationCompletedPresenter.UpdateDataSim()
        {
            cnl.ShowProgressLoader(true);
            try
            {
                // Awaited so the dashboard opens only after the sync has finished or failed.
                await UserSimLogic.Instance.SyncLocalData();
            }
            catch (Exception)
            {
                //ignore
            }
            finally
            {
                cnl.ShowProgressLoader(false);
                cnl.GoToDashboard();
            }
        }
    }
}
