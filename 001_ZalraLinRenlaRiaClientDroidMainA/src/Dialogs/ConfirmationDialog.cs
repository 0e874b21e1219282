/*
 * A dark-themed confirmation dialog shows a title, an optional subtitle, an HTML body, an optional
 * conditions checkbox and link, and one continue button. The nested Builder writes straight into
 * the dialog's fields before it is shown. OnCreateView then reads those fields to place the body,
 * set alignment, underline and visibility, and wire the click handlers. RefreshUi pushes the texts
 * onto the views on the UI thread and runs again on every resume. When conditions are shown, the
 * button stays disabled and half transparent until the box is ticked; pressing it runs the button
 * action if one is set, otherwise it dismisses, which runs the dismiss action and notifies the
 * dismiss listener.
 */
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    using System;
    using global::Android.Content;
    using global::Android.Graphics;
    using global::Android.OS;
    using global::Android.Views;
    using global::Android.Widget;
    using Plugin.CurrentActivity;
    using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
    using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities;
    using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
    using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Extensions;
    using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
    using ZalraLin.RenlaRia.Common.Enumerators;

    public partial class ConfirmationDialog : BaseRenlaRiaDialog
    {
        public const string DialogTag = "ConfirmationDialog";

        /// <summary>
        /// Values for Builder.SetBodyPosition; any other integer matches no case in OnCreateView,
        /// so the body container only gets horizontal centring.
        /// </summary>
        public const int CONTENT_POSITION_TOP = 1;
        public const int CONTENT_POSITION_CENTER = 2;
        public const int CONTENT_POSITION_BOTTOM = 3;

        /// <summary>
        /// Values for Builder.SetBodyAlignment; any other integer leaves the body TextView's
        /// gravity as the layout defines it.
        /// </summary>
        public const int BODY_ALIGNMENT_LEFT = 1;
        public const int BODY_ALIGNMENT_CENTER = 2;
        public const int BODY_ALIGNMENT_RIGHT = 3;

        protected string title;
        protected string subTitle;
        protected string body;
        protected string checkboxLabel;
        protected string buttonLabel;

        /// <summary>
        /// Null keeps the subtitle's layout margin; a value is in dp and is converted to pixels in
        /// SetupComponents.
        /// </summary>
        protected int? subTitleMarginBottom = null;
        protected bool subTitleUnderline = true;
        /// <summary>
        /// conditionsVisibility shows the conditions link and starts the button disabled;
        /// checkboxVisibility shows the checkbox and makes the button follow its checked state.
        /// Builder.SetConditionsVisibility sets both together.
        /// </summary>
        protected bool conditionsVisibility = false;
        protected bool checkboxVisibility = false;

        protected int bodyPosition = CONTENT_POSITION_CENTER;
        protected int bodyAlignment = BODY_ALIGNMENT_CENTER;

        // Other
        protected Action dismissAction;
        /// <summary>
        /// Runs when the continue button is pressed; when null, the press dismisses the dialog
        /// instead.
        /// </summary>
        protected Action btnSubmitAction;

        private TextView tvInformationTitle;
        private TextView tvInformationBody;
        private View bodyContainer;

        protected Button btnContinue;
        protected CheckBox checkboxConditions;
        protected TextView textViewConditions;


        public LogPromotionEnum LogPromotion { get; set; }

        protected override int ContentLayoutId => Resource.Layout.dialog_confirmation;

        /// <summary>
        /// A null title or subtitle becomes an empty string; an empty subtitle hides its TextView
        /// in RefreshUi.
        /// </summary>
        protected override string Title => this.title ?? string.Empty;

        private string Subtitle => this.subTitle ?? string.Empty;

        /// <summary>
        /// Read as HTML and parsed in RefreshUi.
        /// </summary>
        private string Body => this.body;

        private string CheckboxLabel => this.checkboxLabel;

        private string ButtonText => this.buttonLabel;

        protected override RenlaRiaThemeEnum DialogTheme => RenlaRiaThemeEnum.Dark;

        /// <summary>
        /// Cleared by Builder.SetButtonText when it gets a null or empty label, which hides the
        /// button with Gone.
        /// </summary>
        protected bool buttonVisibility = true;

        private IDismissListener dismissListener;

        public ConfirmationDialog(Context context) : base(context)
        {
        }
        protected bool textviewConditionsVisibility = false;
        /// <summary>
        /// promoId and phonenumber are passed as intent extras when the conditions link is tapped.
        /// </summary>
        private string promoId;
        private string phonenumber;

        /// <summary>
        /// Inflates through the base dialog, looks up the views, positions the body by
        /// bodyPosition, then applies the remaining settings and wires the checkbox and link
        /// clicks.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            this.tvInformationTitle = view.FindViewById<TextView>(Resource.Id.confirmation_dialog_tv_information_title);
            this.tvInformationBody = view.FindViewById<TextView>(Resource.Id.confirmation_dialog_tv_information_body);
            this.btnContinue = view.FindViewById<Button>(Resource.Id.confirmation_dialog_btn_continue);
            this.checkboxConditions = view.FindViewById<CheckBox>(Resource.Id.confirmation_dialog_checkbox_conditions);
            this.textViewConditions = view.FindViewById<TextView>(Resource.Id.confirmation_dialog_tv_conditions);
            this.bodyContainer = view.FindViewById(Resource.Id.confirmation_dialog_body_container);

            // Both casts assume the body container and vContent sit inside RelativeLayouts; the
            // rules added here decide where the body appears.
            var bodyContainerParams = (RelativeLayout.LayoutParams)this.bodyContainer.LayoutParameters;
            var contentParams = (RelativeLayout.LayoutParams)this.vContent.LayoutParameters;
            bodyContainerParams.AddRule(LayoutRules.CenterHorizontal);
            switch (this.bodyPosition)
            {
                // Top: the content is pushed below the base header, and the body is pinned to the
                // top with a 50 dp margin converted to pixels by DisplayHelper.
                case CONTENT_POSITION_TOP:
                    contentParams.AddRule(LayoutRules.Below, Resource.Id.dialog_base_rl_header);
                    bodyContainerParams.AddRule(LayoutRules.AlignParentTop);
                    bodyContainerParams.TopMargin = DisplayHelper.GetPixelsFromDPs(this.Activity, 50);
                    break;
                case CONTENT_POSITION_CENTER:
                    bodyContainerParams.AddRule(LayoutRules.CenterVertical);
                    break;
                case CONTENT_POSITION_BOTTOM:
                    bodyContainerParams.AddRule(LayoutRules.AlignParentBottom);
                    break;
            }
            // The parameters are assigned back so the changed rules take effect.
            this.bodyContainer.LayoutParameters = bodyContainerParams;
            contentParams.AddRule(LayoutRules.CenterHorizontal);
            this.vContent.LayoutParameters = contentParams;

            // Must run after the lookups above, since it writes to those views and wires the
            // button click.
            this.SetupComponents();

            this.checkboxConditions.Click += this.CheckboxConditions_Click;

            // Wraps the link's existing text in underline HTML, so the layout's text must already
            // be in place when this runs.
            this.SetupConditions();

            return view;
        }

        /// <summary>
        /// Applies the builder's alignment, subtitle margin and underline, the button and checkbox
        /// visibility and the initial button state, then fills the texts through RefreshUi.
        /// </summary>
        private void SetupComponents()
        {
            switch (this.bodyAlignment)
            {
                case BODY_ALIGNMENT_LEFT:
                    this.tvInformationBody.Gravity = GravityFlags.Left;
                    break;
                case BODY_ALIGNMENT_CENTER:
                    this.tvInformationBody.Gravity = GravityFlags.Center;
                    break;
                case BODY_ALIGNMENT_RIGHT:
                    this.tvInformationBody.Gravity = GravityFlags.Right;
                    break;
            }
            // The cast assumes the subtitle sits in a LinearLayout.
            if (this.subTitleMarginBottom.HasValue)
            {
                var layoutParams = (LinearLayout.LayoutParams)this.tvInformationTitle.LayoutParameters;
                layoutParams.BottomMargin = DisplayHelper.GetPixelsFromDPs(this.Activity, this.subTitleMarginBottom.Value);
                this.tvInformationTitle.LayoutParameters = layoutParams;
            }

            if (this.subTitleMarginBottom.HasValue)
            {
                var layoutParams = (LinearLayout.LayoutParams)this.tvInformationTitle.LayoutParameters;
                layoutParams.BottomMargin = DisplayHelper.GetPixelsFromDPs(this.Activity, this.subTitleMarginBottom.Value);
                this.tvInformationTitle.LayoutParameters = layoutParams;
            }

            if (this.subTitleUnderline)
            {
                // OR-ing keeps the existing paint flags and adds the underline.
                this.tvInformationTitle.PaintFlags = this.tvInformationTitle.PaintFlags | PaintFlags.UnderlineText;
            }

            this.btnContinue.Click += this.BtnContinue_Click;

            this.btnContinue.Visibility = this.buttonVisibility ? ViewStates.Visible : ViewStates.Gone;
            this.checkboxConditions.Visibility = this.checkboxVisibility ? ViewStates.Visible : ViewStates.Gone;

            // With conditions shown, the button starts disabled at half opacity;
            // CheckboxVerifyCondition in RefreshUi then recomputes it from the checkbox.
            if (this.conditionsVisibility == true)
            {
                this.btnContinue.Enabled = false;
                this.btnContinue.Alpha = 0.5f;
            }
            else
            {
                this.btnContinue.Enabled = true;
                this.btnContinue.Alpha = 1f;
            }

            this.RefreshUi();
        }

        /// <summary>
        /// Hooks the link click, underlines its current text through HTML, and shows the link only
        /// when conditionsVisibility is set.
        /// </summary>
        protected virtual void SetupConditions()
        {
            this.textViewConditions.Click += this.TextViewCondition_Click;
            this.textViewConditions.TextFormatted = $"<u>{this.textViewConditions.Text}</u>".FromHtmlCompat();
            this.textViewConditions.Visibility = this.conditionsVisibility ? ViewStates.Visible : ViewStates.Gone;
        }

        private void TextViewCondition_Click(object sender, EventArgs e)
        {
            // Opens the promotion details screen with the promo id and phone number from the
            // builder; either is null if it was never set.
            Intent intent = new Intent(this.Activity, typeof(PromotionDetailsActivity));
            intent.PutExtra("EXTRA_KEY_PROMOTION_ID", promoId);
            intent.PutExtra("EXTRA_KEY_PHONE_NUMBER", phonenumber);
            StartActivity(intent);
        }
        private void CheckboxConditions_Click(object sender, EventArgs e)
        {
            CheckboxVerifyCondition();
        }
        /// <summary>
        /// Without a visible checkbox the button is always enabled; otherwise it is enabled and
        /// fully opaque only while the box is checked, and drawn at 0.5 alpha when it is not.
        /// </summary>
        private void CheckboxVerifyCondition()
        {
            if (!this.checkboxVisibility)
            {
                this.btnContinue.Enabled = true;
                this.btnContinue.Alpha = 1f;
                return;
            }
            this.btnContinue.Enabled = this.checkboxConditions.Checked;
            this.btnContinue.Alpha = this.checkboxConditions.Checked ? 1f : 0.5f;
        }

        /// <summary>
        /// Posts the updates through the hosting activity's UI thread; it runs from SetupComponents
        /// and again on each resume, so texts held in the fields are reapplied.
        /// </summary>
        protected void RefreshUi()
        {
            this.Activity.RunOnUiThread(() =>
            {
                this.tvInformationBody.TextFormatted = this.Body.FromHtmlCompat();
                this.tvInformationTitle.Text = this.Subtitle;
                this.tvInformationTitle.Visibility = string.IsNullOrEmpty(this.Subtitle) ? ViewStates.Gone : ViewStates.Visible;
                this.tvTitle.Text = this.Title;
                // An empty label keeps the checkbox's layout text rather than clearing it.
                if (!string.IsNullOrEmpty(this.CheckboxLabel))
                {
                    this.checkboxConditions.Text = this.CheckboxLabel;
                }

                this.btnContinue.Text = this.ButtonText;
                // Runs last so each refresh restores the button's state from the checkbox.
                this.CheckboxVerifyCondition();
            });
        }

        /// <summary>
        /// A set button action replaces the default dismiss, so the dialog stays open unless that
        /// action dismisses it.
        /// </summary>
        public void BtnContinue_Click(object sender, EventArgs e)
        {
            if (this.btnSubmitAction != null)
            {
                this.btnSubmitAction.Invoke();
            }
            else
            {
                this.Dismiss();
            }
        }

        /// <summary>
        /// Chainable setters on the dialog itself, matching the Builder methods of the same name.
        /// </summary>
        public ConfirmationDialog SetDismissAction(Action action)
        {
            this.dismissAction = action;
            return this;
        }

        public ConfirmationDialog SetButtonAction(Action btnAction)
        {
            this.btnSubmitAction = btnAction;
            return this;
        }

        /// <summary>
        /// Order: the dismiss action, then the listener's DismissDialogEvent, then the base
        /// dismiss. Without a button action, the continue button also ends here.
        /// </summary>
        public override void Dismiss()
        {
            if (this.dismissAction != null)
            {
                this.dismissAction.Invoke();
            }

            this.dismissListener?.DismissDialogEvent();
            base.Dismiss();
        }

        /// <summary>
        /// Reapplies texts and button state when the dialog returns to the foreground, for example
        /// after the promotion details screen closes.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            this.RefreshUi();
        }

        /// <summary>
        /// The dialog is created in the constructor and every setter writes its fields directly, so
        /// settings must come before Create and Show. Create returns the same instance each time.
        /// </summary>
        public class Builder
        {
            private ConfirmationDialog dialog;
            private readonly Context context;

            public Builder(Context context)
            {
                this.dialog = new ConfirmationDialog(context);
                this.context = context;
            }

            /// <summary>
            /// Resource overloads resolve the string at once with the builder's context.
            /// </summary>
            public ConfirmationDialog.Builder SetTitle(int resId)
            {
                this.dialog.title = this.context.GetString(resId);
                return this;
            }

            public ConfirmationDialog.Builder SetTitle(string title)
            {
                this.dialog.title = title;
                return this;
            }

            public ConfirmationDialog.Builder SetSubTitle(int resId)
            {
                this.dialog.subTitle = this.context.GetString(resId);
                return this;
            }

            public ConfirmationDialog.Builder SetSubTitle(string subtitle)
            {
                this.dialog.subTitle = subtitle;
                return this;
            }

            public ConfirmationDialog.Builder SetBody(int resId)
            {
                this.dialog.body = this.context.GetString(resId);
                return this;
            }

            public ConfirmationDialog.Builder SetBody(string body)
            {
                this.dialog.body = body;
                return this;
            }

            public ConfirmationDialog.Builder SetButtonText(int resId)
            {
                this.dialog.buttonLabel = this.context.GetString(resId);
                return this;
            }

            /// <summary>
            /// Once cleared, visibility is not switched back on by a later non-empty label, and the
            /// int overload never touches visibility.
            /// </summary>
            public ConfirmationDialog.Builder SetButtonText(string text)
            {
                // Se non è passata una label il pulsante non è visibile
                if (string.IsNullOrEmpty(text))
                {
                    this.dialog.buttonVisibility = false;
                }

                this.dialog.buttonLabel = text;
                return this;
            }

            public ConfirmationDialog.Builder SetDismissAction(Action dismissAction)
            {
                this.dialog.dismissAction = dismissAction;
                return this;
            }

            public ConfirmationDialog.Builder SetButtonAction(Action btnAction)
            {
                this.dialog.btnSubmitAction = btnAction;
                return this;
            }

            /// <summary>
            /// Expects a CONTENT_POSITION_* value; it is read only when the view is created.
            /// </summary>
            public ConfirmationDialog.Builder SetBodyPosition(int position)
            {
                this.dialog.bodyPosition = position;
                return this;
            }

            /// <summary>
            /// Expects a BODY_ALIGNMENT_* value.
            /// </summary>
            public ConfirmationDialog.Builder SetBodyAlignment(int alignment)
            {
                this.dialog.bodyAlignment = alignment;
                return this;
            }

            public ConfirmationDialog.Builder SetSubTitleMarginBottom(int marginBottom)
            {
                this.dialog.subTitleMarginBottom = marginBottom;
                return this;
            }

            public ConfirmationDialog.Builder SetSubTitleUnderline(bool isUnderline)
            {
                this.dialog.subTitleUnderline = isUnderline;
                return this;
            }

            public ConfirmationDialog.Builder SetButtonVisibility(bool visibility)
            {
                this.dialog.buttonVisibility = visibility;
                return this;
            }

            /// <summary>
            /// Showing conditions also shows the checkbox and ties the button to it.
            /// </summary>
            public ConfirmationDialog.Builder SetConditionsVisibility(bool visibility)
            {
                this.dialog.conditionsVisibility = visibility;
                this.dialog.checkboxVisibility = visibility;
                return this;
            }

            public ConfirmationDialog.Builder SetPromoId(string promoId)
            {
                this.dialog.promoId = promoId;
                return this;
            }
            public ConfirmationDialog.Builder SetPhonenumber(string phonenumber)
            {
                this.dialog.phonenumber = phonenumber;
                return this;
            }

            public ConfirmationDialog Create()
            {
                return this.dialog;
            }

            /// <summary>
            /// Delegates to the dialog, which calls StopTimerEvent on the listener right away.
            /// </summary>
            public ConfirmationDialog.Builder SetDismissListener(IDismissListener dismissListener)
            {
                this.dialog.SetDismissListener(dismissListener);
                return this;
            }
        }

        /// <summary>
        /// Stores the listener for Dismiss and at once calls its StopTimerEvent; a null listener is
        /// stored and nothing is called.
        /// </summary>
        public void SetDismissListener(IDismissListener dismissListener)
        {
            this.dismissListener = dismissListener;
            dismissListener?.StopTimerEvent();
        }
    }
}
