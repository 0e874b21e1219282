/*
 * Edits a user's email contact. The old value is shown on resume. The confirm button requires the
 * two email fields to match, ignoring case, and the result to pass email validation; it then
 * stores the email in the contact and sends it through UserInfoLogic. A successful update closes
 * the dialog, and each dismissal runs the callback given to NewInstance.
 */
using Android.Content;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Utils;
using Square.Picasso;
using System;
using System.Text;

using Android.OS;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.Content.Res;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    public class UserContactEditorDialog : BaseRenlaRiaDialog
    {
        public const string DialogTag = "UserContactEditorDialog";

        /// <summary>
        /// The contact being edited; its Value is shown as the old value and replaced with the new
        /// email on confirm.
        /// </summary>
        UserContact mContact;
        Action mOnDismissAction;

        public static UserContactEditorDialog NewInstance(Context context, UserContact contact, Action onDismissAction)
        {
            var dialog = new UserContactEditorDialog(context)
            {
                mContact = contact,
                mOnDismissAction = onDismissAction,
            };
            return dialog;
        }

        public UserContactEditorDialog(Context context) : base(context)
        {
        }

        protected override int ContentLayoutId => Resource.Layout.content_change_user_contact;

        protected override string Title => GetString(Resource.String.profile_edit_email_title);

        protected override RenlaRiaThemeEnum DialogTheme => RenlaRiaThemeEnum.Light;

        TextView tvOldValueHeader;
        TextView tvOldValue;

        Button btnConfirm;

        EditText etEmail;
        EditText etEmailConfirm;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var v = base.OnCreateView(inflater, container, savedInstanceState);

            tvOldValueHeader = v.FindViewById<TextView>(Resource.Id.tv_old_value_header);
            tvOldValue = v.FindViewById<TextView>(Resource.Id.tv_old_value);
            btnConfirm = v.FindViewById<Button>(Resource.Id.button_confirm);
            etEmail = v.FindViewById<EditText>(Resource.Id.editTextEmail);
            etEmailConfirm = v.FindViewById<EditText>(Resource.Id.editTextEmailConfirm);

            var param = (RelativeLayout.LayoutParams)vContent.LayoutParameters;
            param.AddRule(LayoutRules.Below, Resource.Id.lyt_header);
            vContent.LayoutParameters = param;

            SetupComponents();

            return v;
        }

        private void SetupComponents()
        {
            tvOldValueHeader.Text = Activity.GetString(Resource.String.profile_edit_contact_old);
            btnConfirm.Click += (sender, e) =>
            {
                // Stays empty unless both fields match, so the validation below only sees the
                // first field's trimmed text.
                string email = string.Empty;

                if (etEmail.Text.Trim().Equals(etEmailConfirm.Text.Trim(), StringComparison.CurrentCultureIgnoreCase))
                    email = etEmail.Text.Trim();
                else
                {
                    Toast.MakeText(Activity, Resource.String.profile_edit_email_entityErrorP5, ToastLength.Short).Show();
                    return;
                }

                // Runs after the match check, so a mismatch is reported before a bad format.
                if (!GeneralTools.IsValidEmail(email))
                {
                    Toast.MakeText(Activity, Resource.String.profile_edit_email_entityErrorP5_p, ToastLength.Short).Show();
                    return;
                }

                // The contact object is changed before the server call, so it holds the new email
                // whether or not the update succeeds.
                mContact.Value = email;

                var activity = RequireActivity(); // the dialog may be gone when the update ends
                Utility.ShowLoader(true, activity, "", nameof(SetupComponents));

                UserInfoLogic.Instance.UpdateContact(mContact).ContinueWith(arg =>
                {
                    try
                    {
                        // Wait rethrows a failed update; Dismiss is then skipped and the exception
                        // provider handles the error while the dialog stays open.
                        arg.Wait();
                        Dismiss();
                    }
                    catch (Exception ex)
                    {
                        ExceptionProvider.Instance.ProcessServerExpection(ex);
                    }
                    finally
                    {
                        // Hides the loader after success and failure alike.
                        Utility.ShowLoader(false, activity, "", nameof(SetupComponents));
                    }
                });
            };
        }

        void BtnBackToHomePage_Click(object sender, System.EventArgs e)
        {
            Dismiss();
        }

        public void RefreshUi()
        {
            Activity.RunOnUiThread(() =>
            {
                // Reads the contact's current Value, so after a confirm it shows the new email.
                tvOldValue.Text = mContact.Value;
            });
        }

        public override void Dismiss()
        {
            base.Dismiss();
            // The caller's action runs after every dismissal.
            mOnDismissAction();
        }

        public override void OnResume()
        {
            base.OnResume();
            RefreshUi();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }
    }
}
