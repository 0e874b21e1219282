/*
 * Lets the user set a new password. OnCreate inflates the layout, sets up the toolbar with its
 * back icon, keeps the three fields and wires the button. The click handler checks the input
 * locally, shows the loader around the awaited UserInfoLogic.ChangePassword call and, on success,
 * shows a toast and closes the screen. The toolbar's Home item also closes it.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers;
using ZalraLin.RenlaRia.Common.BusinessLogic;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities
{
    // Changes the sign-in password: the current one, then the new one twice.
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class UserPasswordChangeActivity : BaseUserActivity
    {
        private EditText etOldPassword;
        private EditText etNewPassword;
        private EditText etConfirmPassword;

        protected override string ToolbarTitle => GetString(Resource.String.password);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_user_password_change);
            InitToolbarComponents();
            AddBackToolbarIcon();
            etOldPassword = FindViewById<EditText>(Resource.Id.etOldPassword);
            etNewPassword = FindViewById<EditText>(Resource.Id.etNewPassword);
            etConfirmPassword = FindViewById<EditText>(Resource.Id.etConfirmPassword);
            FindViewById(Resource.Id.btChangePassword).Click += async (sender, e) =>
            {
                // Only the current and new passwords are tested for emptiness; an empty
                // confirmation is still caught below, since it cannot equal a non-empty new
                // password.
                if (string.IsNullOrEmpty(etOldPassword.Text) || string.IsNullOrEmpty(etNewPassword.Text))
                {
                    ToastHandler.ShowToast(Resource.String.password_change_mandatory);
                    return;
                }
                // String equality is ordinal and case-sensitive, so "Pass1" and "pass1" count as
                // different.
                if (etNewPassword.Text != etConfirmPassword.Text)
                {
                    ToastHandler.ShowToast(Resource.String.password_change_not_matching);
                    return;
                }
                Utils.Utility.ShowLoader(true, this);
                var changed = await UserInfoLogic.Instance.ChangePassword(etOldPassword.Text, etNewPassword.Text);
                Utils.Utility.ShowLoader(false, this);
                // On false no message is shown here, and the activity stays open with the typed
                // text in place.
                if (changed)
                {
                    ToastHandler.ShowToast(Resource.String.password_change_done);
                    Finish();
                }
            };
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Android.Resource.Id.Home is the toolbar's up button; any other item goes to the base
            // handling.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Finish();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
