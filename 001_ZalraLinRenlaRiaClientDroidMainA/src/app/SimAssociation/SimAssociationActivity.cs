/*
 * Portrait activity with a toolbar that hosts the SIM association flow. It starts from
 * SimAssociationFragment.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.SimAssociation
{
    // Adds a SIM to the profile in three steps: the number, the SMS code, the end.
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SimAssociationActivity : BaseActivity
    {
        protected override string Tag => nameof(SimAssociationActivity);
        protected override bool IsToolbarVisible => true;
        protected override bool IsLayoutVisible => true;
        protected override bool IsDefaultWhiteBackground => true;

        protected override string GetToolbarTitle() => GetString(Resource.String.main_activity_link_sim_title);

        protected override void ContinueWithActivityCreation(Bundle savedInstanceState)
        {
            // Only on a fresh start: after recreation the fragment manager restores the existing
            // fragment, and adding it again would stack a duplicate.
            if (savedInstanceState == null)
            {
                AddFragment(SimAssociationFragment.NewInstance());
            }
        }
    }
}
