/*
 * Shows the deactivation screen for one phone number and one active promotion.
 * CreateIntentForSection stores the number as a string extra and the promotion DTO as an object
 * extra. OnCreate reads both back into fields and hands them to a PromotionDeactivationFragment
 * placed in the layout's container. The toolbar back icon, delivered as the Home menu item, closes
 * the activity.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.YourPromotions
{
    [Activity(Exported = false,
        ScreenOrientation = ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.AdjustPan)]
    public class PromotionDeactivationActivity : BaseUserActivity
    {
        //=============================================================
        // PROPERTIES
        //=============================================================
        #region PROPERTIES

        protected override string ToolbarTitle
        {
            get { return GetString(Resource.String.deactivation_enabling_title); }
        }
        #endregion

        //=============================================================
        // CLASS PROPERTIES
        //=============================================================
        #region CLASS PROPERTIES

        public const string EXTRA_KEY_PHONE_NUMBER = "phone_number";
        public const string EXTRA_KEY_PROMOTION_OBJ = "promotion_obj";

        /// <summary>
        /// Filled from the intent in EvaluateExtras and read only when the fragment is built, so it
        /// must be set before AddFragment runs.
        /// </summary>
        private ActivePromotionDto mPromotion;
        private string mPhoneNumber;

        #endregion

        //=============================================================
        // CLASS METHODS
        //=============================================================
        #region CLASS METHODS
        public static Intent CreateIntentForSection(Context context, string phonenumber, ActivePromotionDto promotion)
        {
            var intent = new Intent(context, typeof(PromotionDeactivationActivity));
            intent.PutExtra(PromotionDeactivationActivity.EXTRA_KEY_PHONE_NUMBER, phonenumber);
            // The key must match the one GetObjExtra reads back in EvaluateExtras, because this
            // pair is how the promotion DTO reaches the new activity.
            intent.PutObjExtra(PromotionDeactivationActivity.EXTRA_KEY_PROMOTION_OBJ, promotion);
            return intent;
        }

        #endregion

        //=============================================================
        // EVENTS
        //=============================================================
        #region EVENTS
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_yourpromotion_deactivation);

            // Order matters: the content view must exist before the toolbar and the fragment
            // container can be found, and the extras must be read before AddFragment passes them
            // to the fragment.
            InitToolbarComponents();
            EvaluateExtras();
            AddFragment();
        }

        #endregion

        //=============================================================
        // METHODS
        //=============================================================
        #region METHODS
        private void EvaluateExtras()
        {
            mPhoneNumber = Intent.GetStringExtra(EXTRA_KEY_PHONE_NUMBER);
            mPromotion = Intent.GetObjExtra<ActivePromotionDto>(EXTRA_KEY_PROMOTION_OBJ);
        }

        protected override void InitToolbarComponents()
        {
            base.InitToolbarComponents();
            AddBackToolbarIcon();
        }

        private void AddFragment()
        {
            // Replace swaps out any fragment already in the container, including one restored
            // after recreation, so the container holds a single instance built from the current
            // extras.
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.promotiondeactivation_fragment, PromotionDeactivationFragment.NewInstance(this, mPhoneNumber, mPromotion)).Commit();
        }
        #endregion

        //=============================================================
        // ACTIONS
        //=============================================================
        #region ACTIONS
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // The up arrow added by AddBackToolbarIcon arrives as the Home item, and finishing
                // returns to the previous screen; other items fall through to the base handler.
                case Android.Resource.Id.Home:
                    Finish();
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        #endregion
    }
}
