using System.Threading.Tasks;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;
using ZalraLin.RenlaRia.Common.BusinessLogic;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.SimEvolution.Fragments
{
    // A main section on the SIMs' migration: loads the migration details when shown, then updates its content.
    public abstract class UpdaterFragment : MainChildFragment
    {
        public override int TitleResId => Resource.String.sim_evolution_title;

        public abstract void UpdateFragment();

        public override void OnResume()
        {
            base.OnResume();
            Task.Run(async () =>
            {
                await UserInfoLogic.Instance.GetMigrationDetail();
                Activity?.RunOnUiThread(UpdateFragment);
            });
        }

        public override void RefreshBySelectedSimChange() => UpdateFragment();
    }
}
