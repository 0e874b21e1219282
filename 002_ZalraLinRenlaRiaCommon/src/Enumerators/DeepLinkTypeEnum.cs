/*
 * Deep link kinds; NONE is 4, so the default value is CHAT.
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum DeepLinkTypeEnum
    {
        CHAT,
        OFFERTE_ATTIVABILI,
        ESIM,
        APP_SIMPLIFIED,
        NONE,
    }
}
