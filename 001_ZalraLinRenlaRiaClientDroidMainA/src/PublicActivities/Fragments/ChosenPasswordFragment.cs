/*
 * Collects a new password typed twice and, once it is non-blank and both entries match, passes the
 * host activity and the password to the callback given to NewInstance. The title's string resource
 * id is kept both in a field and in the arguments bundle. The callback is kept only in the field.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Fragments
{
    // The new password, typed twice; the page's owner says what to do with it.
    public class ChosenPasswordFragment : BaseRenlaRiaFragment
    {
        private int titleId;
        private Action<BaseRenlaRiaActivity, string> setPassword;

        private const string TitleIdKey = "titleId";

        public static ChosenPasswordFragment NewInstance(int titleId, Action<BaseRenlaRiaActivity, string> setPassword)
        {
            var fragment = new ChosenPasswordFragment { titleId = titleId, setPassword = setPassword };
            fragment.Arguments = new Bundle();
            fragment.Arguments.PutInt(TitleIdKey, titleId);
            return fragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_chosen_password, container, false);
            var etPassword = view.FindViewById<EditText>(Resource.Id.etNewPassword);
            var etConfirmPassword = view.FindViewById<EditText>(Resource.Id.etConfirmPassword);
            // A value stored in the arguments wins, and the field is only the default when the key
            // is absent.
            if (Arguments != null)
                titleId = Arguments.GetInt(TitleIdKey, titleId);
            // titleId is used as a string resource id, so it must name an existing string.
            view.FindViewById<TextView>(Resource.Id.tvTitle).SetText(titleId);
            view.FindViewById(Resource.Id.btConfirmPassword).Click += (sender, e) =>
            {
                // The checks run in order, and only the first failing one shows a toast. A blank
                // entry is checked first, then a mismatch. The comparison is exact, so "abc"
                // against "abd", or against "abc ", gives the not-matching toast.
                if (string.IsNullOrWhiteSpace(etPassword.Text))
                    Toast.MakeText(Context, Resource.String.sign_up_password_mandatory, ToastLength.Short).Show();
                else if (etPassword.Text != etConfirmPassword.Text)
                    Toast.MakeText(Context, Resource.String.password_change_not_matching, ToastLength.Short).Show();
                else
                    setPassword?.Invoke(Activity, etPassword.Text);
            };
            return view;
        }
    }
}
