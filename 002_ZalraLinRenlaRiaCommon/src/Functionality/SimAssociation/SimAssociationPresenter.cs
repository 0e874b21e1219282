/*
 * Lists the user's SIMs that are not yet associated and starts the association of the one picked.
 * Loading the list opens a dialog when it is empty and otherwise refreshes the view with it.
 * Picking a number moves on only when the logic reports success. Errors in both paths are ignored,
 * and the loader is cleared in each case.
 */
using System;
using System.Linq;
using ZalraLin.RenlaRia.Common.Functionality.Base;
using ZalraLin.RenlaRia.Common.Functionality.SimAssociation.MVP;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Utils;
using ExceptionProvider = ZalraLin.RenlaRia.Common.Exceptions.ExceptionProvider;

namespace ZalraLin.RenlaRia.Common.Functionality.SimAssociation
{
    public class SimAssociationPresenter : BasePresenter<ISimAssociationView>, ISimAssociationPresenter
    {
        public SimAssociationPresenter(ISimAssociationView view) : base(view)
        {
        }

        public override void OnFinish()
        {
        }

        public override async Task OnReady()
        {
        }

        async Task ISimAssociationPresenter.OnPhonenumberClicked(string phoneNumber)
        {
            cnl.ShowProgressLoader(true);
            try
            {
                // A false result or an exception keeps the user on this page.
                bool success = await UserSimAssociationLogic.Instance.StartProcess(phoneNumber);
                if (success)
                {
                    cnl.GoToNextPage();
                }
            }
            catch (Exception)
            {
                // ignore
            }
            finally
            {
                cnl.ShowProgressLoader(false);
            }
        }

        async Task ISimAssociationPresenter.OnReadySimAssociation()
        {
            cnl.ShowProgressLoader(true);
            try
            {
                var response = await UserSimAssociationLogic.Instance.GetSimNotAssociated(true);
                // A null response or a null list changes nothing on screen; only a list that
                // exists but has no items opens the dialog.
                if (response != null)
                {
                    // Materialised so Count can be read and the same list handed to Refresh.
                    var simNotAssociatedList = response.List?.ToList();
                    if (simNotAssociatedList != null)
                    {
                        if (simNotAssociatedList.Count <= 0)
                        {
                            cnl.OpenDialog();
                        }
                        else
                        {
                            cnl.Refresh(simNotAssociatedList);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // ignore
            }
            finally
            {
                cnl.ShowProgressLoader(false);
            }
        }
    }
}
