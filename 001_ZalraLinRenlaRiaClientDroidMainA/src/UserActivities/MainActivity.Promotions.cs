using System;
using System.Linq;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.YourPromotions;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities
{
    // The promotion sections of the main screen (issue 7): the dashboard's "other promotions" and the FAQ actions open them.
    public partial class MainActivity
    {
        public void GoToAvailablePromotions() => ShowSection(AvailablePromotionsFragment.NewInstance);

        public void GoToActivePromotions() => ShowSection(YourPromotionsFragment.NewInstance);

        // Placeholder of issue 7 for PromotionSuspendedDialog's "recharge" button: the top-up section and its
        // MainActivity.GoToRecharge are J7's (its issue's member replaces this one).
        public void GoToRecharge() => GoToDashboard();

        // The sections work on the user's SIMs: they are loaded first when the app has none yet.
        private async void ShowSection(Func<MainChildFragment> section)
        {
            if (!UserSimLogic.Instance.Get().Any())
            {
                await UserSimLogic.Instance.SyncLocalData();
            }
            fragment = section();
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.main_container, fragment).Commit();
        }
    }
}
