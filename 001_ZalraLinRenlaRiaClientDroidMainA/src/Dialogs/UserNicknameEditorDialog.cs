/*
 * Lets the user rename a SIM. The current nickname is shown as the hint and the clear button
 * empties the field. Confirm rejects blank input, sets the SIM's NickName and sends it through
 * UserSimLogic. The dialog closes once the call ends, whether it succeeded or failed, and each
 * dismissal runs the callback given to NewInstance.
 */
using Android.Content;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Utils;
using System;

using Android.OS;
using Android.Views;
using Android.Widget;
using Android.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs.Adapters;
using Android.Content.Res;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    public class UserNicknameEditorDialog : BaseRenlaRiaDialog
    {
        public const string DialogTag = "UserNicknameEditorDialog";

        UserSim mSim;
        Action mOnDismissAction;

        public static UserNicknameEditorDialog NewInstance(Context context, UserSim sim, Action onDismissAction)
        {
            var dialog = new UserNicknameEditorDialog(context)
            {
                mSim = sim,
                mOnDismissAction = onDismissAction,
            };

            return dialog;
        }

        public UserNicknameEditorDialog(Context context) : base(context)
        {
        }

        protected override int ContentLayoutId => Resource.Layout.content_change_user_nickname;

        protected override string Title => GetString(Resource.String.edit_nickname_title);

        protected override RenlaRiaThemeEnum DialogTheme => RenlaRiaThemeEnum.Light;

        Button btnConfirm;
        Button btnClear;
        EditText etNewNickname;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var v = base.OnCreateView(inflater, container, savedInstanceState);

            btnConfirm = v.FindViewById<Button>(Resource.Id.button_confirm);
            btnClear = v.FindViewById<Button>(Resource.Id.button_clear);
            etNewNickname = v.FindViewById<EditText>(Resource.Id.editTextNickname);

            var param = (RelativeLayout.LayoutParams)vContent.LayoutParameters;
            param.AddRule(LayoutRules.Below, Resource.Id.lyt_header);
            vContent.LayoutParameters = param;

            SetupComponents();

            return v;
        }

        void SetupComponents()
        {
            // The old nickname appears only as a hint, so the field starts empty and must be typed
            // into.
            etNewNickname.Hint = mSim?.NickName;

            btnConfirm.Click += (sender, e) =>
            {
                // The text is not trimmed, so " Bob " is saved with its spaces, while input made
                // only of spaces is rejected below.
                var newVal = etNewNickname.Text;

                if (string.IsNullOrWhiteSpace(newVal))
                {
                    ToastHandler.ShowToast(Resource.String.edit_nickname_errorP1);
                    return;
                }

                // The SIM object holds the new name before the call returns, whether or not the
                // call succeeds.
                mSim.NickName = newVal;
                Utility.ShowLoader(true, RequireActivity(), "", nameof(SetupComponents));

                UserSimLogic.Instance.UpdateNickname(mSim).ContinueWith(arg =>
                 {
                     try
                     {
                         // Wait rethrows a failed update so the catch can pass it to the exception
                         // provider.
                         arg.Wait();
                     }
                     catch (Exception ex)
                     {
                         ExceptionProvider.Instance.ProcessServerExpection(ex);
                     }
                     finally
                     {
                         Utility.ShowLoader(false, RequireActivity(), "", nameof(SetupComponents));
                         // Dismiss sits in finally, so this dialog closes after errors as well as
                         // successes, unlike the address and contact editors.
                         Dismiss();
                     }
                 });
            };

            btnClear.Click += (sender, e) =>
            {
                // Clears only the field; the SIM keeps its nickname until confirm.
                etNewNickname.Text = string.Empty;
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

            });
        }

        public override void Dismiss()
        {
            base.Dismiss();
            // Runs the caller's action after every dismissal, including the one after a failed
            // update.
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
