using System;
using Android.App;
using Android.Views;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.TourGuide.Contexts
{
    // The views that the dashboard's tour points at.
    public class SinglePageTourGuideContext
    {
        private View menuIconView, rechargeButtonView;
        private Action beforeShowAction;

        public static SinglePageTourGuideContext GetInstance(Activity activity) => new SinglePageTourGuideContext();

        public SinglePageTourGuideContext ResetViews()
        {
            menuIconView = rechargeButtonView = null;
            return this;
        }

        public SinglePageTourGuideContext SetMenuIconView(View view) { menuIconView = view; return this; }

        public SinglePageTourGuideContext SetRechargeButtonView(View view) { rechargeButtonView = view; return this; }

        public SinglePageTourGuideContext SetBeforeShowAction(Action action) { beforeShowAction = action; return this; }
    }
}
