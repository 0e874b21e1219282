/*
 * Last step of SIM association. The done button awaits the presenter's UpdateDataSim, and
 * GoToDashboard is the view callback that finishes the hosting activity.
 */
using Android.Views;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest;
using ZalraLin.RenlaRia.Common.Functionality.SimAssociation;
using ZalraLin.RenlaRia.Common.Functionality.SimAssociation.MVP;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.SimAssociation
{
    // The SIM is in the profile: the lines are read again and the screen closes on the dashboard.
    public class SimAssociationCompletedFragment : BaseFragment<ISimAssociationCompletedPresenter>, ISimAssociationCompletedView
    {
        protected override string FRAGMENT_TAG => nameof(SimAssociationCompletedFragment);
        protected override bool isMainChildFragment => false;
        protected override int Layout => Resource.Layout.fragment_sim_association_completed;

        public static SimAssociationCompletedFragment NewInstance() => new SimAssociationCompletedFragment();

        protected override void InitUiRefs(View view)
        {
            // Presenter is set in SetupComponents, and it is read only when the button is tapped.
            view.FindViewById(Resource.Id.btDone).Click += async (sender, e) => await Presenter.UpdateDataSim();
        }

        protected override void SetupComponents()
        {
            Presenter = new SimAssociationCompletedPresenter(this);
        }

        /// <summary>
        /// Finish is marshalled to the UI thread because the presenter may call back from another
        /// thread. It closes the whole association activity, not only this fragment.
        /// </summary>
        public void GoToDashboard() => Activity.RunOnUiThread(() => Activity.Finish());
    }
}
