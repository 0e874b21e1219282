/*
 * Base for the step fragments of a progress flow; each step can ask its host activity to move to
 * the next page.
 */
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Abstracts;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    public abstract class ProgressChildFragment : BaseRenlaRiaFragment
    {
        protected new BaseProgressActivityOld Activity
        {
            // Direct cast, so it throws when hosted elsewhere.
            get { return (BaseProgressActivityOld)base.Activity; }
        }

        protected void GoToNextPage()
        {
            Activity.GoToNextPage();
        }
    }
}
