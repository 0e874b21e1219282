using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest;
using ZalraLin.RenlaRia.Common.Functionality.VideoTutorial;
using ZalraLin.RenlaRia.Common.Functionality.VideoTutorial.MVP;
using ZalraLin.RenlaRia.Common.Models;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.VideoTutorial
{
    // The app's tour: one page per carousel item, then back to the splash.
    public class VideoTutorialFragment : BaseFragment<IVideoTutorialPresenter>, IVideoTutorialView
    {
        public interface IObserver
        {
            void GoToSplash();
        }

        private List<AppCarouselItem> items = new List<AppCarouselItem>();
        private int page;
        private TextView tvTitle, tvDescription;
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
            tvTitle = view.FindViewById<TextView>(Resource.Id.tvTutorialTitle);
            tvDescription = view.FindViewById<TextView>(Resource.Id.tvTutorialDescription);
            btNext = view.FindViewById<Button>(Resource.Id.btTutorialNext);
            btSkip = view.FindViewById<Button>(Resource.Id.btTutorialSkip);
        }

        protected override void SetupComponents()
        {
            btNext.Click += (sender, e) => ShowPage(page + 1);
            btSkip.Click += (sender, e) => ShowPage(items.Count);
        }

        public void UpdateData(List<AppCarouselItem> carouselItems)
        {
            items = carouselItems;
            ShowPage(0);
        }

        private void ShowPage(int index)
        {
            page = index;
            if (page >= items.Count)
            {
                PreferencesHandler.Set("skip_app_tutorial", true);
                NavigateToSplashSection();
                return;
            }
            tvTitle.Text = items[page].Title;
            tvDescription.Text = items[page].Description;
        }

        public void NavigateToSplashSection() => (Activity as IObserver)?.GoToSplash();
    }
}
