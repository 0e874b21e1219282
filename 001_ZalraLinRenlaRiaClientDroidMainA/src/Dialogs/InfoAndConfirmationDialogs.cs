/*
 * Gathers three small dialog factories. RechargePaymentConfirmationDialog and
 * GenericConfirmationDialog each configure a confirmation builder in one fluent chain and return
 * the built dialog. The first writes its own question text, and the second copies fields from a
 * PopupObject. InfoDialog is a bare DialogFragment that shows one body text with a close icon. It
 * is created through its nested Builder, and the body must be set before the dialog's view is
 * created.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using static ZalraLin.RenlaRia.Common.Utils.PopupObjectUtility;
using static Android.Widget.CompoundButton;
using BaseConfirmationDialog = ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest.BaseConfirmationDialog;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    public class RechargePaymentConfirmationDialog
    {
        public const string DialogTag = nameof(RechargePaymentConfirmationDialog);

        /// <summary>
        /// Example: amount "10" and phone number N give "Sei sicuro di voler effettuare una
        /// ricarica di 10€ sul numero N?". The amount is used as passed, with no formatting.
        /// </summary>
        public static ConfirmationDialog Create(BaseRenlaRiaActivity context, Action onComplete, string phoneNumber, string amount)
        {
            var title = "Sei sicuro di voler effettuare una ricarica di "
                         + amount
                         + "€"
                         + " sul numero "
                         + phoneNumber
                         + "?";

            var builder = new ConfirmationDialog.Builder(context);
            var dialog = builder.SetButtonText(Resource.String.title_button_recharge)
                     .SetBody(title)
                     .SetTitle(Resource.String.RechargePaymentMethodSelect_ConfirmAlertTitle)
                     .SetSubTitle("")
                     .SetBodyPosition(1)
                     .SetSubTitleMarginBottom(20)
                     .SetSubTitleUnderline(false)
                     .SetBodyAlignment(1)
                     .Create();

            // The action is attached after Create. The null-conditional call lets a null
            // onComplete pass without error.
            dialog.SetButtonAction(() => { onComplete?.Invoke(); });
            return dialog;
        }
    }

    public class InfoDialog : DialogFragment
    {

        public const string DialogTag = nameof(InfoDialog);

        /// <summary>
        /// Set only through Builder.SetBody. OnCreateView copies it into the text view once, so
        /// changes made after that do not reach an existing view.
        /// </summary>
        string body;

        Context context;

        ConstraintLayout Container;
        TextView descriptionTextView;
        ImageView closeImageView;

     
        
   

        /// <summary>
        /// This is the only constructor, so the fragment always needs a Context when it is built.
        /// </summary>
        public InfoDialog(Context context)
        {
            this.context = context;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.dialog_info_body_header, container);

            Container = view.FindViewById<ConstraintLayout>(Resource.Id.containerDialog);
            descriptionTextView = view.FindViewById<TextView>(Resource.Id.descriptionTextView);
            closeImageView = view.FindViewById<ImageView>(Resource.Id.ivClose);

            // Copies the body set by the Builder; a null body leaves the text view empty.
            descriptionTextView.Text = body;

            SetupComponents();
            HandleDefaultSettings();
          
            return view;
        }

        private void HandleDefaultSettings()
        {
            // Makes the window transparent with no dim behind it and no title bar, so only the
            // inflated layout's own background shows.
            Dialog.Window.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.Transparent));
            Dialog.Window.SetDimAmount(0);
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
        }

        private void SetupComponents()
        {


            // Closes the dialog through DialogFragment.Dismiss.
            closeImageView.Click += (sender, e) =>
            {
                Dismiss();
            };
        }

        /// <summary>
        /// Creates the InfoDialog up front in its constructor and hands out that same instance from
        /// Create. Calling Create twice returns one object, and setters called after Create still
        /// change the body until the view is built.
        /// </summary>
        public class Builder
        {
            private InfoDialog dialog;
            private Context context;

            public Builder(Context context)
            {
                dialog = new InfoDialog(context);
                this.context = context;
            }
  

            public InfoDialog.Builder SetBody(string text)
            {
                dialog.body = text;
                return this;
            }

            public InfoDialog Create()
            {
                return dialog;
            }

         

        }
    }

    public class GenericConfirmationDialog
    {
        public const string DialogTag = nameof(GenericConfirmationDialog);

        /// <summary>
        /// Copies header, subtitle, body, button title, checkbox label, external links and confirm
        /// action from the PopupObject. The layout values (body position 1, alignment 1, no
        /// subtitle underline) are the same for every popup. obj must not be null, since its fields
        /// are read directly.
        /// </summary>
        public static BaseConfirmationDialog CreateGeneric(Context context,PopupObject obj)
        {
            var builder = new BaseConfirmationDialog.Builder(context);
            return builder.SetButtonText(obj.ButtonTitle)
                .SetBody(obj.Body)
                .SetSubTitle(obj.Subtitle)
                .SetTitle(obj.Header)
                   
                    .SetBodyPosition(1)
                    .SetSubTitleUnderline(false)
                    .SetBodyAlignment(1)
                    .SetCheckboxLabel(obj.CheckboxLabel)
                    .SetExternalLinks(obj.ExternalLinks)
                    .SetButtonAction(obj.ConfirmAction)
                    .Create();
        
        }
    }
}
