/*
 * Converts an HTML string to styled Android text. It picks the Html.FromHtml overload that suits
 * the running API level.
 */
using Android.OS;
using Android.Text;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Extensions;

public static class HtmlExtensions
{
    public static ISpanned FromHtmlCompat(this string htmlString)
    {
        // On API 24 (N) and above, the flags overload with ModeLegacy gives the old
        // single-argument behaviour. Below that, only the deprecated overload exists.
        if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
        {
#pragma warning disable CA1416 // Validate platform compatibility
            return Html.FromHtml(htmlString, FromHtmlOptions.ModeLegacy);
#pragma warning restore CA1416 // Validate platform compatibility
        }

#pragma warning disable CS0618 // Type or member is obsolete
        return Html.FromHtml(htmlString);
#pragma warning restore CS0618 // Type or member is obsolete
    }
}
