/*
 * Declares a presenter type that holds no state or behaviour beyond a parameterless constructor.
 */
namespace ZalraLin.RenlaRia.Common.Functionality.Recharge.Dashboard
{
    public class RechargeDashboardPresenter
    {
        public RechargeDashboardPresenter()
        {
        }
    }
}
