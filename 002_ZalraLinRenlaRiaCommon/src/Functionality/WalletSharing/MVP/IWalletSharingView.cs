/*
 * Wallet sharing view contract built on IProgressLoader.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.WalletSharing;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Common.Functionality.WalletSharing.MVP
{
    public interface IWalletSharingView : IProgressLoader
    {
        /// <summary>
        /// Initialized with a promo description and the SIM rows to list.
        /// </summary>
        void InitView(string descrizionePromo, List<WalletSharingSimObject> listRow);

        /// <summary>
        /// The confirm dialog receives the pop-up data plus the promo id and the phone number.
        /// </summary>
        void OpenConfirmDialog(WalletSharingDetailDto.PopupObject popupObj, string promoId, string phoneNumber);

        void GoBack();

        void OpenBrowser(string url);

        void UpdateWalletList(List<WalletSharingSimObject> walletList);
    }
}
