/*
 * Declares a presenter type that holds no state or behaviour beyond a parameterless constructor.
 */
namespace ZalraLin.RenlaRia.Common.Functionality.Recharge.Tabs.MyRicarica
{
    public class MyRicaricaPresenter
    {
        public MyRicaricaPresenter()
        {
        }
    }
}
