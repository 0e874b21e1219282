/*
 * Base for screens hosted in MainActivity. Each resume applies the toolbar theme and the screen's
 * title string before the base resume runs. Helpers swap a child fragment or send the user back to
 * the dashboard, and a one-shot flag lets a subclass skip one refresh on resume.
 */
using System;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    public abstract class MainChildFragment : BaseRenlaRiaFragment
    {
        public abstract int TitleResId { get; }

        private bool mAllowNextResumeRefresh = false;
        protected bool AllowNextResumeRefresh
        {
            get
            {
                // A read after SetAllowNextResumeRefresh(false) returns false once and re-arms the
                // flag, so the following read returns true; OnCreate starts it at true.
                if (mAllowNextResumeRefresh)
                    return true;

                mAllowNextResumeRefresh = true;
                return false;
            }
        }

        /// <summary>
        /// Null when the host is not a MainActivity.
        /// </summary>
        public new MainActivity Activity => base.Activity as MainActivity;

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            mAllowNextResumeRefresh = true;
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, 
            Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            return view;
        }

        public override void OnResume()
        {
            SetToolbarTheme(ToolbarTheme);
            SetToolbarTitle(TitleResId);

            base.OnResume();
        }

        public void GoToDashboard()
        {
            Activity.GoToDashboard();
        }

        public void SetAllowNextResumeRefresh(bool allowResumeRefresh)
        {
            mAllowNextResumeRefresh = allowResumeRefresh;
        }

        public virtual void RefreshBySelectedSimChange(){}

        public void PerformAddFragment(int resourceId, BaseRenlaRiaFragment fragmentToAdd)
        {
            // Both states are recorded in Crashlytics before the check; the swap is then skipped
            // when there is no context or the fragment is detached.
            var crashlytics = global::Firebase.Crashlytics.FirebaseCrashlytics.Instance;
            crashlytics.SetCustomKey("Is Context null", Context == null);
            crashlytics.SetCustomKey("Is Fragment attached", !IsDetached);
            if (Context == null || IsDetached)
                return;
            // The new fragment replaces the old one and gets no back stack entry.
            ChildFragmentManager.BeginTransaction().Replace(resourceId, fragmentToAdd).Commit();
        }
    }
}
