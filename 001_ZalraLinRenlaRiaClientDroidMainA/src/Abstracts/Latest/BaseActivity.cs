/*
 * Sets up a screen that hosts a single fragment. OnCreate inflates the shared layout, keeps the
 * loader view, and shows or hides the toolbar and the container as the subclass asks. Only then
 * does it pass control to ContinueWithActivityCreation. After that, AddFragment swaps fragments
 * into the container, and ShowProgressLoader toggles the loader.
 */
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest
{
    // Host of one fragment, with the toolbar and the progress loader.
    public abstract class BaseActivity : BaseRenlaRiaActivity
    {
        private View progressLoader;

        protected abstract string Tag { get; }
        protected abstract bool IsToolbarVisible { get; }
        protected abstract bool IsLayoutVisible { get; }
        protected abstract bool IsDefaultWhiteBackground { get; }
        protected abstract string GetToolbarTitle();
        protected abstract void ContinueWithActivityCreation(Bundle savedInstanceState);

        protected override string ToolbarTitle => GetToolbarTitle();
        protected override bool HasWindowsBackground => !IsDefaultWhiteBackground;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_base);
            progressLoader = FindViewById(Resource.Id.progressLoader);
            FindViewById(Resource.Id.my_toolbar).Visibility = IsToolbarVisible ? ViewStates.Visible : ViewStates.Gone;
            // Invisible rather than Gone, so the hidden container keeps its place in the layout.
            FindViewById(Resource.Id.container).Visibility = IsLayoutVisible ? ViewStates.Visible : ViewStates.Invisible;
            InitToolbarComponents();
            // Runs last, so the subclass finds the loader and the toolbar already set up.
            ContinueWithActivityCreation(savedInstanceState);
        }

        public void AddFragment(Fragment fragment, string tag = null)
        {
            // Replace drops whatever fragment the container holds. Without a tag, the subclass's
            // Tag is used.
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.container, fragment, tag ?? Tag).Commit();
        }

        public void ShowProgressLoader(bool isVisible, bool isBackgroundWhite = false)
        {
            // Posted to the UI thread so that background work can call it.
            RunOnUiThread(() => progressLoader.Visibility = isVisible ? ViewStates.Visible : ViewStates.Gone);
        }
    }
}
