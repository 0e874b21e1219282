/*
 * Manages the chat alert trigger stored on a BaseRenlaRiaActivity. CreateChatAlertTrigger builds
 * one for the shown fragment, using a section label from GetIdForCurrentFragment. The fragment
 * becomes the chat view displayer when it implements IChatViewDisplayer. RemoveChatAlertTrigger
 * stops and dismisses the trigger, hides the toolbar chat and clears the field, so a later create
 * call can build a fresh one.
 */
using AndroidX.AppCompat.App;
using AndroidX.Core.View;
using AndroidX.Fragment.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Dashboard;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Tabs.Automatic;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Tabs.Single.Pin;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.YourPromotions;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;
using ZalraLin.RenlaRia.Common.Functionality.ChatAlert;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers
{
    public static class ChatAlertHelper
    {
        /// <summary>
        /// Maps the fragment's type to one of two section labels by type checks. Any other
        /// fragment, or null, gets an empty string.
        /// </summary>
        public static string GetIdForCurrentFragment(Fragment currFragment)
        {
            // promotions and recharge tab

            if (currFragment is RechargeDashboardFragment || currFragment is RechargePinFragment)
                return "Promozioni e ricarica";
            if (currFragment is YourPromotionsFragment)
                return "Promozioni e ricarica";
            if (currFragment is AvailablePromotionsFragment) 
                return "Promozioni e ricarica";

            // More tab
            if (currFragment is AppStoreFragment)
                return "Altro";

            if (currFragment is RechargeAutomaticFragment) 
                return "Promozioni e ricarica";

            if (currFragment is TrafficAndCostsFragment)
                return "Altro";

            return "";
        }
        
        /// <summary>
        /// Does nothing when a trigger already exists or the drawer is open at the start edge; a
        /// null drawer layout counts as closed. activity is cast without a null check, so it must
        /// be a BaseRenlaRiaActivity.
        /// </summary>
        public static void CreateChatAlertTrigger(AppCompatActivity activity, Fragment currFragment)
        {
            var act = activity as BaseRenlaRiaActivity;
            if (act.chatAlertTrigger == null)
            {
                if (act.mDrawerLayout == null ||
                    (act.mDrawerLayout != null && !act.mDrawerLayout.IsDrawerOpen(GravityCompat.Start)))
                {
                    act.chatAlertTrigger = new ChatAlertTrigger(currFragment, GetIdForCurrentFragment(currFragment), activity);
                    // The as cast leaves chatViewDisplayer null when the fragment does not
                    // implement IChatViewDisplayer.
                    act.chatAlertTrigger.chatViewDisplayer = currFragment as IChatViewDisplayer;
                }
            }
        }

        public static void RemoveChatAlertTrigger(Android.App.Activity activity)
        {
            var act = activity as BaseRenlaRiaActivity;
            // An activity that is not a BaseRenlaRiaActivity is skipped entirely.
            if (act != null)
            {
                // The null-conditional calls make removal harmless when no trigger exists. The
                // toolbar chat is still hidden and the field reset either way.
                act.chatAlertTrigger?.Stop();
                act.chatAlertTrigger?.DismissChatAlert();
                act.ShowToolbarChat(false);
                act.chatAlertTrigger = null;
            }
        }
    }
}
