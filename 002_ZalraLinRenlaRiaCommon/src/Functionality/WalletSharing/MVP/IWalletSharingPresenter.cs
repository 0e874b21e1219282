/*
 * Wallet sharing presenter contract built on IBasePresenter.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.WalletSharing.MVP
{
    public interface IWalletSharingPresenter : IBasePresenter
    {
        void OnActionButtonClicked();

        Task OnDialogActionButtonClicked();

        void OnCancelButtonClicked();

        /// <summary>
        /// Reports whether any secondary SIM is checked.
        /// </summary>
        bool AtLeastOneChecked();

        void OnLinkDescriptionClicked();

        /// <summary>
        /// Updates the checked state of the secondary SIM at a list position.
        /// </summary>
        void OnUpdateSecondarySimAt(int position, bool isChecked);
    }
}
