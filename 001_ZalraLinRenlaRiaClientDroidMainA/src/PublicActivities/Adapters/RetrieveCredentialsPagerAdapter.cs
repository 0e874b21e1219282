/*
 * Maps the four pages of credential recovery to fragments by position: user entry, one-time code,
 * new password, and the social sign-in notice. The TAB_ constants are the positions that the pages
 * pass to GoToPage to move between steps.
 */
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Adapters
{
    using System;
    using AndroidX.Fragment.App;
    using ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Fragments;

    public class RetrieveCredentialsPagerAdapter : FragmentPagerAdapter
    {
        public const int TAB_INSERT_USER = 0;
        public const int TAB_OTP = 1;
        public const int TAB_NEW_PASSWORD = 2;
        public const int TAB_NOTIFY_SOCIAL = 3;

        /// <summary>
        /// Must match the number of TAB_ constants and switch cases.
        /// </summary>
        public override int Count => 4;

        public RetrieveCredentialsPagerAdapter(FragmentManager fm) : base(fm)
        {
        }

        /// <summary>
        /// Returns a new fragment on every call; the pager keeps the one it gets for each position.
        /// Any position outside 0 to 3 throws.
        /// </summary>
        public override AndroidX.Fragment.App.Fragment GetItem(int position)
        {
            switch (position)
            {
                case TAB_INSERT_USER:
                    return new RetrieveCredentialsInsertUserFragment();
                case TAB_OTP:
                    return new RetrieveCredentialsOTPFragment();
                case TAB_NEW_PASSWORD:
                    return new RetrieveCredentialsNewPasswordFragment();
                case TAB_NOTIFY_SOCIAL:
                    return new RetrieveCredentialsNotifySocialFragment();
                default:
                    throw new NotImplementedException($"Cannot implement retrieve credentials tab for position {position}");
            }
        }
    }
}
