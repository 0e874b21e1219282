/*
 * Runs the dashboard tour, with one instance per activity. GetInstance keeps the cached instance
 * while the activity is the same and replaces it otherwise. Callers set views through chained
 * setters; SetBeforeShowAction then posts Show on the recharge button. Show returns early if a
 * tour is already running, the activity is finishing, or the skip preference is set. Otherwise it
 * queues two or three steps, and each step gets next as its dismissal callback, so dismissing a
 * step shows the following one.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.TourGuide;
using ZalraLin.RenlaRia.Client.Droid.MainApp.TourGuide.Enums;
using ZalraLin.RenlaRia.Client.Droid.MainApp.TourGuide.Models;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.TourGuide.Contexts
{
    // The dashboard's tour: once its views are set, its steps show one after the other, and the last one marks the tour as seen.
    public class SinglePageTourGuideContext
    {
        private static SinglePageTourGuideContext instance;
        private readonly BaseRenlaRiaActivity activity;
        private View menuIconView, rechargeButtonView;
        private Action beforeShowAction;
        private bool isShowing;

        private SinglePageTourGuideContext(BaseRenlaRiaActivity activity) { this.activity = activity; }

        /// <summary>
        /// Activities are compared by reference, so a recreated activity replaces the cached
        /// instance and its views.
        /// </summary>
        public static SinglePageTourGuideContext GetInstance(Activity activity) =>
            instance?.activity == activity ? instance : instance = new SinglePageTourGuideContext((BaseRenlaRiaActivity)activity);

        public SinglePageTourGuideContext ResetViews()
        {
            // After a reset the recharge view must be set again, or SetBeforeShowAction posts
            // nothing.
            menuIconView = rechargeButtonView = null;
            return this;
        }

        public SinglePageTourGuideContext SetMenuIconView(View view) { menuIconView = view; return this; }

        public SinglePageTourGuideContext SetRechargeButtonView(View view) { rechargeButtonView = view; return this; }

        // As on Android, the views' page is laid out when their posts run: the tour starts then.
        public SinglePageTourGuideContext SetBeforeShowAction(Action action)
        {
            beforeShowAction = action;
            // If rechargeButtonView is null nothing is posted and the tour never starts. The
            // action is still stored.
            rechargeButtonView?.Post(Show);
            return this;
        }

        private void Show()
        {
            var preferences = InterfacesResolver.Resolve<IPreferencesHandler>();
            // isShowing stops repeated posts from starting a second queue while one is running.
            if (isShowing || activity.IsFinishing || preferences.GetBoolean(PreferencesHandler.KEY_SKIP_APP_TOUR_GUIDE)) return;
            var steps = new Queue<BaseRenlaRiaTourGuide>();
            Action<BaseRenlaRiaTourGuide> next = null;
            next = (dismissed) =>
            {
                // Each dismissal dequeues and shows the next step; the "TourGuide" tag is shared
                // by all steps.
                if (steps.Count > 0)
                {
                    steps.Dequeue().Show(activity.SupportFragmentManager, "TourGuide");
                    return;
                }
                // The tour is marked as seen only after the last queued step is dismissed.
                preferences.Set(PreferencesHandler.KEY_SKIP_APP_TOUR_GUIDE, true);
                isShowing = false;
            };
            // The menu step is added only when a menu view was set, so the tour has three steps or
            // two.
            if (menuIconView != null)
                steps.Enqueue(GenericTourGuide.NewInstance(activity, new GenericTourGuideModel { View = menuIconView, DescriptionResId = Resource.String.tour_guide_menu, Position = DescriptionPosition.Bottom }, next));
            // Both of the following steps point at rechargeButtonView: one describes the button,
            // and the other the section below it.
            steps.Enqueue(GenericTourGuide.NewInstance(activity, new GenericTourGuideModel { View = rechargeButtonView, DescriptionResId = Resource.String.tour_guide_recharge, Position = DescriptionPosition.Top }, next));
            steps.Enqueue(VerticalSectionTourGuide.NewInstance(activity, new VerticalSectionTourGuideModel { View = rechargeButtonView, DescriptionResId = Resource.String.tour_guide_section, Direction = VerticalSectionDirection.TopToBottom }, next));
            isShowing = true;
            // Runs once, just before the first step appears.
            beforeShowAction?.Invoke();
            next(null);
        }
    }
}
