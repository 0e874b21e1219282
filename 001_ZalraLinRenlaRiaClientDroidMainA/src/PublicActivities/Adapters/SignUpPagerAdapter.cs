/*
 * A four-page sign-up pager maps each tab position to its fragment: data entry, privacy policy,
 * SIM verification and password choice. The data-entry fragment is created once and reused, and
 * receives the sign-up activity each time it is requested; the other fragments are new on each
 * request. The password page gets a callback that shows a loader, sets the password through the
 * registration logic and, on success, shows a confirmation dialog whose dismissal finishes the
 * activity.
 */
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Adapters
{
    using System;
    using Android.Content;
    using AndroidX.Fragment.App;
    using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
    using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
    using ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Fragments;
    using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
    using ZalraLin.RenlaRia.Common.BusinessLogic;

    public class SignUpPagerAdapter : FragmentPagerAdapter
    {
        public const int TAB_INSERT_YOUR_DATA = 0;
        public const int TAB_PRIVACY_POLICY = 1;
        public const int TAB_SIM_VERIFICATION = 2;
        public const int TAB_PASSWORD = 3;

        private readonly Context context;
        /// <summary>
        /// Kept for the adapter's lifetime so SetFields reaches the same instance the pager shows.
        /// </summary>
        public InsertYourDataFragment insertDataFragment;
        public SignUpActivity signUpActivity;
        /// <summary>
        /// Copied to the verification fragment when it is created, so it must be set before the
        /// pager requests that page.
        /// </summary>
        public bool isSocial = false;

        public override int Count => 4;

        public SignUpPagerAdapter(FragmentManager fm) : base(fm)
        {
            // Application context, used to resolve the success dialog's strings.
            this.context = global::Android.App.Application.Context;
            this.insertDataFragment = InsertYourDataFragment.NewInstance();
        }

        public override AndroidX.Fragment.App.Fragment GetItem(int position)
        {
            switch (position)
            {
                case TAB_INSERT_YOUR_DATA:
                    this.insertDataFragment.signUpActivity = signUpActivity;
                    return this.insertDataFragment;
                case TAB_PRIVACY_POLICY:
                    return PrivacyPolicyFragment.NewInstance();
                case TAB_SIM_VERIFICATION:
                    var verificationFragment = SimVerificationFragment.NewInstance();
                    verificationFragment.isSocial = this.isSocial;
                    return verificationFragment;
                case TAB_PASSWORD:
                    // Runs with the activity the password fragment passes in; the loader is hidden
                    // after the call returns, and a failed call shows no dialog.
                    Action<BaseRenlaRiaActivity, string> setPassword = async (activity, password) =>
                    {
                        Utility.ShowLoader(true, activity);
                        var passwordSetIsSuccessful = await UserRegistrationLogic.Instance.SetUserPassword(password);

                        if (passwordSetIsSuccessful)
                        {
                            new ConfirmationDialog.Builder(this.context)
                                .SetTitle(Resource.String.dialog_registration_succeeded_title)
                                .SetSubTitle(Resource.String.dialog_registration_succeeded_subtitle)
                                .SetBody(Resource.String.dialog_registration_succeeded_body)
                                .SetButtonText(Resource.String.dialog_registration_succeeded_button)
                                .SetDismissAction(() => {
                                   // Finishing here ends sign-up; the dialog has no button action,
                                   // so the continue button dismisses and leads here too.
                                   activity.Finish();
                                })
                                .Create()
                                .Show(activity.SupportFragmentManager, ConfirmationDialog.DialogTag);
                        }

                        Utility.ShowLoader(false, activity);
                    };

                    var passwordFragment = ChosenPasswordFragment.NewInstance(Resource.String.dialog_password_fragment_title,
                                                                              setPassword);
                    return passwordFragment;
                default:
                    // Only positions 0 to 3 are handled, matching Count.
                    throw new NotImplementedException($"Cannot implement sign up tab for position {position}");
            }

        }

        /// <summary>
        /// Passes social sign-in details to the shared data-entry fragment; signUpActivity is
        /// dereferenced here, so it must be set first.
        /// </summary>
        public void SetFields(string email, string socialType, string oauthToken, string oauthVerifier)
        {
            signUpActivity.RunOnUiThread(
                () =>
                {
                }
            );
            this.insertDataFragment.SetFields(email, socialType, oauthToken, oauthVerifier);
        }
    }
}
