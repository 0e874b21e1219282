/*
 * Base dialog for one tour step. OnCreateView inflates the shared tour_guide layout and fills the
 * description and button text from the two resource ids each subclass supplies. It then calls
 * SetupDialog and SetupComponents, hooks in which subclasses work on the stored containers and
 * image view. The button dismisses the dialog, then passes this step to the action given with
 * SetDismissAction.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.TourGuide
{
    // A step of the app's tour: the highlighted view, its description and the button that closes the step.
    public abstract class BaseRenlaRiaTourGuide : AndroidX.Fragment.App.DialogFragment
    {
        /// <summary>
        /// The activity passed in at construction. OnCreateDialog builds the dialog on it instead
        /// of on the fragment's own context.
        /// </summary>
        protected BaseRenlaRiaActivity context;
        protected LinearLayout llImageContainer, llInfoContainer;
        protected ImageView imageView;
        private Action<BaseRenlaRiaTourGuide> dismissAction;

        protected abstract int ButtonTextResId { get; }
        protected abstract int DescriptionResId { get; }

        protected BaseRenlaRiaTourGuide(BaseRenlaRiaActivity context)
        {
            this.context = context;
        }

        public void SetDismissAction(Action<BaseRenlaRiaTourGuide> action) => dismissAction = action;

        public override Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(context);

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.tour_guide, container, false);
            llImageContainer = view.FindViewById<LinearLayout>(Resource.Id.llTourGuideImage);
            llInfoContainer = view.FindViewById<LinearLayout>(Resource.Id.llTourGuideInfo);
            imageView = view.FindViewById<ImageView>(Resource.Id.ivTourGuide);
            view.FindViewById<TextView>(Resource.Id.tvTourGuideDescription).SetText(DescriptionResId);
            var button = view.FindViewById<Button>(Resource.Id.btTourGuideOk);
            button.SetText(ButtonTextResId);
            button.Click += (sender, e) =>
            {
                // Dismissal comes first, so the action runs once this step has closed. With no
                // action set, nothing more happens.
                Dismiss();
                dismissAction?.Invoke(this);
            };
            // The hooks run after the fields above are assigned, so overrides can use them. The
            // base versions do nothing.
            SetupDialog();
            SetupComponents();
            return view;
        }

        protected virtual void SetupDialog()
        {
        }

        protected virtual void SetupComponents()
        {
        }
    }
}
