/*
 * Runs sign-up as pages of a view pager. A page advances with GoToNextPage. Back, from the toolbar
 * arrow or the device, moves one page back until the first, where it leaves the activity. A
 * progress bar shows the share of pages reached so far. UserRegistrationLogic is reset before the
 * pages are built, so each sign-up starts from an empty registration state.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components;
using ZalraLin.RenlaRia.Common.BusinessLogic;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities
{
    // Sign-up of a line's holder, one page a step (SignUpPagerAdapter): the number, the privacy consents, the SMS code, the password.
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class SignUpActivity : BasePublicActivity
    {
        private ProgressBar progressBar;
        private NonSwipeableViewPager viewPager;

        public string PrivacyUrl { get; set; }

        protected override string ToolbarTitle => GetString(Resource.String.sign_up_title);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_sign_up);
            InitToolbarComponents();
            AddBackToolbarIcon();

            progressBar = FindViewById<ProgressBar>(Resource.Id.signUpActivity_progressBar);
            viewPager = FindViewById<NonSwipeableViewPager>(Resource.Id.signUpActivity_viewPager);
            // The reset comes before the adapter creates its fragments, so nothing entered in an
            // earlier sign-up carries into this one.
            UserRegistrationLogic.Instance.Reset();
            viewPager.Adapter = new SignUpPagerAdapter(SupportFragmentManager) { signUpActivity = this };
            // Integer percentage of the pages reached. With 4 pages, selecting position 1 gives
            // 100 * 2 / 4 = 50.
            viewPager.PageSelected += (sender, e) => progressBar.Progress = 100 * (e.Position + 1) / viewPager.Adapter.Count;
            // Set by hand for the first page, because PageSelected is not raised for the page
            // shown at start. With 4 pages this gives 25, the same as the formula at position 0.
            progressBar.Progress = 100 / viewPager.Adapter.Count;
        }

        public void GoToNextPage() => viewPager.SetCurrentItem(viewPager.CurrentItem + 1, false);

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId != Android.Resource.Id.Home) return base.OnOptionsItemSelected(item);
            OnBackPressed();
            return true;
        }

        public override void OnBackPressed()
        {
            // false skips the scroll animation, here and in GoToNextPage.
            if (viewPager.CurrentItem > 0) viewPager.SetCurrentItem(viewPager.CurrentItem - 1, false);
            else base.OnBackPressed();
        }
    }
}
