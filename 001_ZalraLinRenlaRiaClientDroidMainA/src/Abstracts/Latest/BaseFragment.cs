/*
 * Gives fragments a shared lifecycle. OnCreate shows a white-background loader on the current
 * activity. OnViewCreated finds views, sets up components, hides that loader and then starts the
 * presenter, and OnDestroy finishes the presenter. The presenter is started and finished only when
 * it implements IBasePresenter and isMainChildFragment is true. Loader calls reach the current
 * activity only when its type derives from BaseActivity, and failures there are swallowed.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using ZalraLin.RenlaRia.Common;
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using Plugin.CurrentActivity;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest
{
    public abstract class BaseFragment<T> : BaseRenlaRiaFragment, IProgressLoader
    {
        public T Presenter;
        protected int DefaultLayout = -1;

        protected abstract string FRAGMENT_TAG { get; }

        protected abstract bool isMainChildFragment { get; }

        protected abstract void InitUiRefs(View view);

        protected abstract void SetupComponents();

        protected abstract int Layout { get; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            try
            {
                // IsSubclassOf is false for BaseActivity itself, so only derived activity types
                // get the loader.
                if (CrossCurrentActivity.Current.Activity.GetType().IsSubclassOf(typeof(BaseActivity)))
                {
                    (CrossCurrentActivity.Current.Activity as BaseActivity)?.ShowProgressLoader(true, true);
                }
            }
            catch (Exception)
            {
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // A subclass returning -1 from Layout gets the base view instead of an inflated
            // layout.
            if (Layout == DefaultLayout)
            {
                return base.OnCreateView(inflater, container, savedInstanceState);
            }

            return inflater.Inflate(Layout, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            var isBasePresenter = Presenter as IBasePresenter;
            // The key is set before setup runs, so a crash during setup carries the fragment's
            // tag.
            global::Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("Frgament tag name:",FRAGMENT_TAG);
            try
            {
                InitUiRefs(view);
                SetupComponents();
                if (CrossCurrentActivity.Current.Activity.GetType().IsSubclassOf(typeof(BaseActivity)))
                {
                    (CrossCurrentActivity.Current.Activity as BaseActivity)?.ShowProgressLoader(false, true);
                }

                if(isBasePresenter != null && isMainChildFragment)
                {
                    (Presenter as IBasePresenter)?.OnReady();
                }
            }
            catch (Exception)
            {
                // Unlike the other lifecycle methods, a setup failure is not swallowed: the loader
                // is hidden and the exception rethrown.
                ShowProgressLoader(false, true);
                throw;
            }

        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            try
            {
                // Mirrors the OnReady condition in OnViewCreated.
                if (Presenter is IBasePresenter && isMainChildFragment)
                {
                    (Presenter as IBasePresenter)?.OnFinish();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Forwards to the current activity; it is virtual so subclasses can redirect it.
        /// </summary>
        public virtual void ShowProgressLoader(bool isVisible, bool isBackgroundWhite = false)
        {
            try
            {
                if (CrossCurrentActivity.Current.Activity.GetType().IsSubclassOf(typeof(BaseActivity)))
                {
                    (CrossCurrentActivity.Current.Activity as BaseActivity)?.ShowProgressLoader(isVisible, isBackgroundWhite);
                }

            }
            catch (Exception)
            {
            }

		}
    }

}
