/*
 * Tutorial carousel. OnCreate creates the presenter, and SetupComponents attaches the pager
 * adapter and the buttons. The presenter delivers the pages through UpdateData, which returns to
 * the first page. Next moves ahead one page and Skip jumps past the last page. ShowPage treats any
 * index at or past the page count as the end: it stores skip_app_tutorial and asks the host to go
 * back to the splash.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest;
using ZalraLin.RenlaRia.Common.Functionality.VideoTutorial;
using ZalraLin.RenlaRia.Common.Functionality.VideoTutorial.MVP;
using ZalraLin.RenlaRia.Common.Models;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.VideoTutorial
{
    // The app's tour: the carousel's pages (AppTutorialPagerAdapter), then back to the splash.
    public class VideoTutorialFragment : BaseFragment<IVideoTutorialPresenter>, IVideoTutorialView
    {
        /// <summary>
        /// The host activity implements this; if it does not, NavigateToSplashSection does nothing.
        /// </summary>
        public interface IObserver
        {
            void GoToSplash();
        }

        private AppTutorialPagerAdapter adapter;
        private ViewPager vpTutorial;
        private Button btNext, btSkip;

        protected override string FRAGMENT_TAG => nameof(VideoTutorialFragment);
        protected override bool isMainChildFragment => true;
        protected override int Layout => Resource.Layout.fragment_video_tutorial;

        public static VideoTutorialFragment NewInstance() => new VideoTutorialFragment();

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Presenter = new VideoTutorialPresenter(this);
        }

        protected override void InitUiRefs(View view)
        {
            vpTutorial = view.FindViewById<ViewPager>(Resource.Id.vpTutorial);
            btNext = view.FindViewById<Button>(Resource.Id.btTutorialNext);
            btSkip = view.FindViewById<Button>(Resource.Id.btTutorialSkip);
        }

        protected override void SetupComponents()
        {
            vpTutorial.Adapter = adapter = new AppTutorialPagerAdapter(ChildFragmentManager);
            btNext.Click += (sender, e) => ShowPage(vpTutorial.CurrentItem + 1);
            // adapter.Count is one past the last page, so Skip always reaches the end branch of
            // ShowPage.
            btSkip.Click += (sender, e) => ShowPage(adapter.Count);
        }

        public void UpdateData(List<AppCarouselItem> carouselItems)
        {
            adapter.SetItems(carouselItems);
            adapter.NotifyDataSetChanged();
            // With an empty list ShowPage(0) finds 0 >= 0, so the tutorial ends at once.
            ShowPage(0);
        }

        private void ShowPage(int index)
        {
            // For example, with 3 pages, Next on page 2 asks for index 3; 3 >= 3, so the tutorial
            // ends.
            if (index >= adapter.Count)
            {
                // Stored before leaving, so the tutorial is marked as done whether it ended by
                // Next or by Skip.
                PreferencesHandler.Set("skip_app_tutorial", true);
                NavigateToSplashSection();
                return;
            }
            vpTutorial.CurrentItem = index;
        }

        public void NavigateToSplashSection() => (Activity as IObserver)?.GoToSplash();
    }
}
