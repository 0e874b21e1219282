using Android.App;
using Android.OS;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.SimAssociation
{
    // Associates a new SIM with the account (the SIM selector's "+"); its steps come with the SIM association job.
    [Activity(Exported = false)]
    public class SimAssociationActivity : BaseUserActivity
    {
        protected override string ToolbarTitle => GetString(Resource.String.sim_association_title);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_base);
            InitToolbarComponents();
        }
    }
}
