/*
 * A plain DrawerLayout subclass whose only constructor is the attributes one that XML inflation
 * calls.
 */
using Android.Content;
using Android.Util;
using AndroidX.DrawerLayout.Widget;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components
{
    public class MyDrawerLayout : DrawerLayout
    {
        public MyDrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
