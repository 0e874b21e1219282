/*
 * Builds a confirmation dialog from the given title, subtitle, body and button text, laid out with
 * a centred body and a non-underlined subtitle, whose single button runs a callback and then
 * closes the dialog.
 */
using Android.Graphics;
using Android.Views;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using System;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Dashboard.Dialogs
{
    public class DashboardExpiredPromoDialog
    {
        public const string DialogTag = "DashboardExpiredPromoDialog";

        public static ConfirmationDialog Create(BaseRenlaRiaActivity context, Action onComplete, string detailTitle, string detailSubtitle, string detailBody, string detailButtonTitle)
        {
            ConfirmationDialog.Builder builder = new ConfirmationDialog.Builder(context);

            ConfirmationDialog infoDialog = builder
                .SetButtonText(detailButtonTitle)
                .SetBody(detailBody)
                .SetTitle(detailTitle)
                .SetSubTitle(detailSubtitle)
                .SetBodyPosition((int)GravityFlags.CenterHorizontal)
                .SetSubTitleMarginBottom(20/*px*/)
                .SetSubTitleUnderline(false)
                .SetBodyAlignment((int)TextAlignment.Gravity)
                .Create();


            // The action is attached after Create because it must capture infoDialog to dismiss
            // it; with a null onComplete the button only dismisses.
            infoDialog.SetButtonAction(() =>
            {
                onComplete?.Invoke();
                infoDialog.Dismiss();
            });

            return infoDialog;
        }
    }
}
