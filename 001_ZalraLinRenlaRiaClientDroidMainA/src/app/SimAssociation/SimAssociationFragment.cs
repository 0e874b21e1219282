/*
 * First step of SIM association. SetupComponents creates the presenter and asks it for the SIMs
 * that are not yet associated. The presenter answers through Refresh, which rebuilds one tappable
 * row per number, or through OpenDialog, which reveals the no-SIM text. A tap hands that row's
 * number to the presenter, and GoToNextPage pushes the verification fragment onto the host. Every
 * view callback runs its UI work through RunOnUiThread.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest;
using ZalraLin.RenlaRia.Common.Functionality.SimAssociation;
using ZalraLin.RenlaRia.Common.Functionality.SimAssociation.MVP;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.SimAssociation
{
    // The SIMs in the user's name that the profile lacks; a tap sends the SMS code to that number.
    public class SimAssociationFragment : BaseFragment<ISimAssociationPresenter>, ISimAssociationView
    {
        private LinearLayout llNumbers;
        private TextView tvNoSim;

        protected override string FRAGMENT_TAG => nameof(SimAssociationFragment);
        protected override bool isMainChildFragment => false;
        protected override int Layout => Resource.Layout.fragment_sim_association;

        public static SimAssociationFragment NewInstance() => new SimAssociationFragment();

        protected override void InitUiRefs(View view)
        {
            llNumbers = view.FindViewById<LinearLayout>(Resource.Id.llNumbers);
            tvNoSim = view.FindViewById<TextView>(Resource.Id.tvNoSim);
        }

        protected override void SetupComponents()
        {
            Presenter = new SimAssociationPresenter(this);
            // Called only after Presenter is assigned, because the callbacks it triggers read
            // Presenter.
            Presenter.OnReadySimAssociation();
        }

        /// <summary>
        /// Only makes tvNoSim visible; no dialog object is created here.
        /// </summary>
        public void OpenDialog() => Activity.RunOnUiThread(() => tvNoSim.Visibility = ViewStates.Visible);

        public void Refresh(List<UserSimNotAssociatedDto> notAssociatedList)
        {
            Activity.RunOnUiThread(() =>
            {
                // The list is cleared first, so calling Refresh again replaces the rows instead of
                // appending to them. An empty list leaves no rows and does not touch tvNoSim.
                llNumbers.RemoveAllViews();
                foreach (var sim in notAssociatedList)
                {
                    var row = LayoutInflater.Inflate(Resource.Layout.sim_association_number_item, llNumbers, false);
                    row.FindViewById<TextView>(Resource.Id.tvPhoneNumber).Text = sim.PhoneNumber;
                    // Each foreach iteration has its own sim variable, so each row passes its own
                    // number.
                    row.Click += async (sender, e) => await Presenter.OnPhonenumberClicked(sim.PhoneNumber);
                    llNumbers.AddView(row);
                }
            });
        }

        /// <summary>
        /// Relies on the host being a BaseActivity; the verification step is added on top of this
        /// fragment.
        /// </summary>
        public void GoToNextPage() => Activity.RunOnUiThread(() => ((BaseActivity)Activity).AddFragment(SimAssociationVerificationFragment.NewInstance()));
    }
}
