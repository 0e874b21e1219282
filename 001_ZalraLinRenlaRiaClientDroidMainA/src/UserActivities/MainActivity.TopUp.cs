/*
 * MainActivity's navigation helpers for recharge, promotion details and chat. The two recharge
 * methods show the recharge dashboard in the main container on a given tab. The others start a
 * separate activity; the details one gets the selected SIM's number.
 */
using Android.Content;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Chat;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Dashboard;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Others;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities
{
    // The sections of the top-up area that other screens open through MainActivity.
    public partial class MainActivity
    {
        public void GoToRecharge()
        {
            ShowRecharge(RechargePagerAdapter.TAB_TOP_UP_SINGLE);
        }

        public void GoToRechargeAuto()
        {
            ShowRecharge(RechargePagerAdapter.TAB_TOP_UP_AUTOMATIC);
        }

        /// <summary>
        /// Sets only the title and the container; the fragment field and lastFragmentId keep their
        /// previous values.
        /// </summary>
        void ShowRecharge(int tab)
        {
            SetToolbarTitle(Resource.String.recharge_menu_item);
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.main_container, RechargeDashboardFragment.NewInstance(tab)).Commit();
        }

        public void GoToActivityDetailPromo(string promotionId)
        {
            var intent = new Intent(this, typeof(PromotionDetailsActivity));
            intent.PutExtra("EXTRA_KEY_PROMOTION_ID", promotionId);
            // With no selected SIM, the number extra is null.
            intent.PutExtra("EXTRA_KEY_PHONE_NUMBER", Common.BusinessLogic.UserSimLogic.Instance.SelectedSim?.PhoneNumber);
            StartActivity(intent);
        }

        public void GoToActivityChat(bool fromRecharge)
        {
            // The chat category comes from whatever fragment fills the main container at this
            // moment.
            var category = Utils.Helpers.ChatAlertHelper.GetIdForCurrentFragment(SupportFragmentManager.FindFragmentById(Resource.Id.main_container));
            StartActivity(VivochaActivity.CreateIntentForSection(this, fromRecharge, Utils.Helpers.ChatAlertTrigger.SetUrlChat(category), true));
        }
    }
}
