/*
 * Lists wallet button states with explicit integer values from zero to three.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.WalletSharing
{
    public enum WalletTypeEnum
    {
        /// <summary>
        /// As zero, ATTIVA_WALLET is the default for an uninitialised field of this type.
        /// </summary>
        ATTIVA_WALLET = 0,

        CONFIGURA_WALLET = 1,

        SHOW_ONLY_INFO_BUTTON = 2,

        NO_SHOW_BUTTON = 3,
    }
}
