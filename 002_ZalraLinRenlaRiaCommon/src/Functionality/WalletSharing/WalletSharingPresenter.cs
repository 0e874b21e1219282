/*
 * Drives the wallet sharing screen. OnReady fetches the sharing detail, keeps the response, and
 * builds SimList with the principal entry first; the view's callbacks then read and change that
 * shared list. Secondary entries are checked one at a time, with at most three checked at once.
 * The action button opens a confirmation dialog, and confirming it posts the principal row id
 * together with the non-principal entries. Because failures in OnReady are swallowed, both the
 * response and SimList stay null until it succeeds.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Functionality.Base;
using ZalraLin.RenlaRia.Common.Functionality.WalletSharing.MVP;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.WalletSharing;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Common.Functionality.WalletSharing
{
    public class WalletSharingPresenter : BasePresenter<IWalletSharingView>, IWalletSharingPresenter
    {

        private WalletSharingDetailDto.Response Response;
        private List<WalletSharingSimObject> SimList;

        /// <summary>
        /// Cap on how many secondary entries may be checked at the same time;
        /// OnUpdateSecondarySimAt enforces it through CanCheck.
        /// </summary>
        private const int MAX_NUMBER_OF_SECONDARY_CHECKED = 3;


        public WalletSharingPresenter(IWalletSharingView view) : base(view)
        {
        }

        void IWalletSharingPresenter.OnActionButtonClicked()
        {
            var simPrimary = SimList.FirstOrDefault(e => e.IsPrincipale);
           cnl.OpenConfirmDialog(Response.PopupObj, Response?.PromoId, simPrimary?.PhoneNumber);
        }

        void IWalletSharingPresenter.OnCancelButtonClicked()
        {
            cnl.GoBack();
        }

        async Task IWalletSharingPresenter.OnDialogActionButtonClicked()
        {
            cnl.ShowProgressLoader(true);
            var idPrimarySim = SimList.FirstOrDefault(e => e.IsPrincipale)?.IdRiga;
            // Takes every non-principal entry, checked or not, and each one carries its own check
            // state.
            var listSecondarySim = SimList.FindAll(e => !e.IsPrincipale);
            try
            {
                var postResponse = await UserSimLogic.Instance.CallPostWalletSharingConfermaRegistrazione(idPrimarySim, listSecondarySim.ToArray());

                // The screen closes only on a non-null reply. A null reply or an exception leaves
                // it open, and the loader is still hidden in finally.
                if (postResponse != null)
                {
                    cnl.GoBack();
                }
            }
            catch (Exception) { }
            finally
            {
                cnl.ShowProgressLoader(false);
            }
        }

        public override async Task OnReady()
        {
            cnl.ShowProgressLoader(true);
            try
            {
                Response = await UserSimLogic.Instance.CallGetWalletSharingDetail();
                {
                    // ordinare lista con la prima tsutra da visualizzare
                    var orderedList = Response.ListRow.OrderByDescending(sim => sim.IsPrincipale);
                    // OrderByDescending on a bool puts true before false, so principal entries
                    // lead the list the view receives.
                    CreateSupportList(orderedList.ToList());
                    cnl.InitView(Response.DescrizionePromo, SimList);
                }
            }
            catch (Exception) { }
            finally
            {
                cnl.ShowProgressLoader(false);
            }
        }

        void IWalletSharingPresenter.OnLinkDescriptionClicked()
        {
            cnl.OpenBrowser(Response.LinkDescrizione);
        }

        private void CreateSupportList(List<WalletSharingDetailDto.WalletSharingRowObject> WalletSharingRowObjectList)
        {
            SimList = new List<WalletSharingSimObject>();
            foreach (WalletSharingDetailDto.WalletSharingRowObject row in WalletSharingRowObjectList)
            {
                SimList.Add(new WalletSharingSimObject(row));
            }
        }

        bool IWalletSharingPresenter.AtLeastOneChecked()
        {
            // Returns false when OnReady has not built the list.
            if (SimList == null) return false;

            foreach (WalletSharingSimObject sim in SimList)
            {
                if (sim.IsSecondaryChecked)
                {
                    return true;
                }
            }
            return false;
        }

        private bool CanCheck()
        {
            if (SimList == null) return false;

            int count = 0;
            foreach (WalletSharingSimObject sim in SimList)
            {
                if (sim.IsSecondaryChecked)
                {
                    count++;
                }
            }

            // Example: with two entries checked the count is 2, and 2 < 3 allows another; with
            // three checked it returns false.
            return count < MAX_NUMBER_OF_SECONDARY_CHECKED;
        }

        void IWalletSharingPresenter.OnUpdateSecondarySimAt(int position, bool isChecked)
        {
            // necessario controllare che siano checckate al massimo 3 sim
            bool canCheckAnother = CanCheck();
            // The cap is measured before this change, so once three are checked every toggle
            // stores false. With three checked, unchecking one gives false and checking a fourth
            // also gives false.
            SimList[position].IsSecondaryChecked = canCheckAnother ? isChecked : false;
            cnl.UpdateWalletList(SimList);
        }
        public override void OnFinish()
        {
        }
    }
}
