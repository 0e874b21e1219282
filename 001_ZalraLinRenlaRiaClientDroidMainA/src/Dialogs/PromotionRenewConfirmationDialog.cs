/*
 * Builds a confirmation dialog for renewing a promotion on a SIM and wires its button to the
 * renewal call. The phone-number overload looks up the SIM and delegates to the SIM overload.
 * Pressing the button sends a renew request with the SIM's number and the promotion id and shows a
 * loader while the service call runs. onComplete runs on the UI thread only if the call finishes
 * without error; in every case the loader is hidden and the dialog dismissed.
 */
using Android.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Utils;
using System;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    public class PromotionRenewConfirmationDialog
    {
        public const string DialogTag = "PromotionRenewConfirmationDialog";

        public static ConfirmationDialog Create(BaseRenlaRiaActivity activity, string phoneNumber, PromotionDto data, Action onComplete)
        {
            // Looks up the SIM once, here; the button later uses that object's phone number.
            return Create(activity, UserSimLogic.Instance.GetByPhoneNumber(phoneNumber), data, onComplete);
        }

        public static ConfirmationDialog Create(BaseRenlaRiaActivity activity, Common.Models.UserSim sim, PromotionDto data, Action onComplete)
        {
            var builder = new ConfirmationDialog.Builder(activity);

            var confirmDialog = builder
                .SetButtonText(Resource.String.buy_confirm_button)
                .SetBody(Resource.String.promotion_renew_body)
                .SetSubTitle(data.Title)
                .SetTitle(Resource.String.promotion_renew_title)
                .SetBodyPosition(ConfirmationDialogPositionEnum.Start)
                .SetSubTitleMarginBottom(20)
                .SetSubTitleUnderline(false)
                .SetBodyAlignment(ConfirmationDialogAlignmentEnum.Start)
                .Create();

            confirmDialog.SetButtonAction(() =>
            {
                var request = Common.Proxies.Dtos.Promotions.RenewPromotion.Request.Create(sim.PhoneNumber, data.Id);
                // Reads LogPromotion when the button is pressed, so the request carries the
                // dialog's state at the moment of confirming.
                request.LogPromotionEnum = confirmDialog.LogPromotion;
                Utility.ShowLoader(true, activity, "", nameof(Create));

                InterfacesResolver.Resolve<IRenlaRiaServices>().ExecRenewPromotion(request).ContinueWith(arg =>
                {
                    try
                    {
                        // Wait rethrows a failure of the service task, so onComplete is skipped
                        // and the catch passes the error to the exception provider.
                        arg.Wait();

                        activity.RunOnUiThread(() =>
                        {
                            onComplete();
                        });
                    }
                    catch (Exception ex)
                    {
                        ExceptionProvider.Instance.ProcessServerExpection(ex);
                    }
                    finally
                    {
                        Utility.ShowLoader(false, activity, "", nameof(Create));
                        // Runs after both success and failure, so the dialog closes after every
                        // finished attempt.
                        confirmDialog.Dismiss();
                    }
                });
            });            

            return confirmDialog;
        }
    }
}
