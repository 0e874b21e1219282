/*
 * Builds an info dialog that shows only the given body text; the fragment uses it for the
 * secondary SIM wallet popup.
 */
using Android.Content;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Dashboard.Dialogs
{
    public class DashboardWalletDialog
    {
        public const string DialogTag = "DashboardExpiredPromoDialog";

        public static InfoDialog Create(Context context, string detailBody)
        {
            InfoDialog.Builder builder = new InfoDialog.Builder(context);

            return builder
                .SetBody(detailBody)
                .Create();
        }

    }
}
