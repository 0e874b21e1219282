/*
 * Promotion log kinds; NONE comes last, so the default value is PREDISABILITAPROMO_IMMEDIATO.
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum LogPromotionEnum
    {
        PREDISABILITAPROMO_IMMEDIATO,
        PREDISABILITAPROMO_SCHEDULATO,
        HOMEUNO_RENEW,
        HOMEDUE_RENEW,
        PROMOATTIVE_RENEW,
        NONE,
    }
}
