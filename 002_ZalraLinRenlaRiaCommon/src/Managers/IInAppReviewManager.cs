/*
 * Enums naming what triggers an in-app review and its OK or KO result.
 */
namespace ZalraLin.RenlaRia.Common.Managers
{
    public enum InAppReviewCaller
    {
        RECHARGE,
        PROMOTION,
        LOGIN,
        TEST
    }

    public enum InAppReviewResult
    {
        OK,
        KO
    }
}
