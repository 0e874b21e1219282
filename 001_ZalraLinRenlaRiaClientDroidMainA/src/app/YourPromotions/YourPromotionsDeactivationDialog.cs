/*
 * Builds the confirmation dialog for deactivating a promotion. The confirm action shows the
 * loader, starts the deactivation call, logs the attempt and dismisses the dialog without waiting
 * for the call. When the call completes, a continuation runs finishAction on success or hands the
 * error to ExceptionProvider; either way it hides the loader and runs refreshAction.
 */
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions.PromotionDeactivation;
using System;
using Utility = ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Utility;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.YourPromotions
{
    public class YourPromotionsDeactivationDialog
    {
        public const string DialogTag = "YourPromotionsDeactivationDialog";

        /// <summary>
        /// Both callbacks are optional and run inside the ContinueWith continuation; refreshAction
        /// runs after both success and failure.
        /// </summary>
        public static ConfirmationDialog Create(BaseRenlaRiaActivity activity, string promotionTitle, string phonenumber, string promotionId, string promotionsDeactivationType, Action refreshAction = null, Action finishAction = null)
        {
            ConfirmationDialog.Builder cdb = new ConfirmationDialog.Builder(activity);
            ConfirmationDialog infoDialog = cdb.SetTitle(Resource.String.your_promotions_deactivation_dialog_title)
                .SetSubTitle(promotionTitle)
                .SetSubTitleUnderline(false)
                .SetBody(Resource.String.your_promotions_deactivation_dialog_description)
                .SetBodyPosition(1)
                .SetButtonText(Resource.String.dialog_common_confirm_button_text)
                .Create();

            infoDialog.SetButtonAction(() =>
            {
                Utility.ShowLoader(true, activity);
                ActivePromotionLogic.Instance.ExecPromotionDeactivation(phonenumber, promotionId, promotionTitle, promotionsDeactivationType)
                    .ContinueWith(arg =>
                    {
                        try
                        {
                            // Wait rethrows a faulted task so that server errors reach
                            // ExceptionProvider; finishAction runs only when nothing was thrown.
                            arg.Wait();
                            finishAction?.Invoke();
                        }
                        catch (Exception e)
                        {
                            ExceptionProvider.Instance.ProcessServerExpection(e);
                        }
                        finally
                        {
                            Utility.ShowLoader(false, activity);
                            refreshAction?.Invoke();
                        }
                    });

                // Runs right after the call starts, without waiting for it; any exception from
                // logging is swallowed, so the dialog is still dismissed in finally.
                try
                {
                    // We log the promotion deactivation attempt
                    ActivePromotionLogic.Instance.ExecLogPromotion(phonenumber, promotionId, promotionTitle, promotionsDeactivationType);
                }
                catch(Exception ) { }
                finally
                {
                    infoDialog.Dismiss();
                }
            });

            return infoDialog;
        }
    }
}
