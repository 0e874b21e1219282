using System;
using System.Linq;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.YourPromotions;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities
{
    // The promotion sections of the main screen: the dashboard's "other promotions" and the FAQ actions open them.
    public partial class MainActivity
    {
        /// <summary>
        /// The numbers are the ids ShowFragment receives for these sections.
        /// </summary>
        public void GoToAvailablePromotions() => ShowSection(3, AvailablePromotionsFragment.NewInstance);

        public void GoToActivePromotions() => ShowSection(2, YourPromotionsFragment.NewInstance);

        // The sections work on the user's SIMs: they are loaded first when the app has none yet.
        private async void ShowSection(int fragmentId, Func<MainChildFragment> section)
        {
            if (!UserSimLogic.Instance.Get().Any())
            {
                await UserSimLogic.Instance.SyncLocalData();
            }
            ShowFragment(fragmentId, section());
        }
    }
}
