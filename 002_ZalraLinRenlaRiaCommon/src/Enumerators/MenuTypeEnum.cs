/*
 * Menu entries valued 0 (MY_LINE) through 7 (FAQ) in declaration order.
 */
namespace ZalraLin.RenlaRia.Common.Enumerators
{
    public enum MenuTypeEnum
    {
        MY_LINE,
        RECHARGE,
        ACTIVE_OFFERS,
        AVAILABLE_OFFERS,
        TRAFFIC_COSTS,
        SIM_EVOLITION,
        OTHER_SERVICES,
        FAQ,
    }
}
