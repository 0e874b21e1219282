/*
 * Turns a color string such as "#BAB399" into an Android Color through Color.ParseColor.
 */
using Android.Graphics;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Extensions
{
    public abstract class ColorExt
    {
        public static Color Get(string hex)
        {
            return Color.ParseColor(hex);
        }
    }
}
