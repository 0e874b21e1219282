using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.SimEvolution.Fragments
{
    // A main section that reloads its content when asked (the SIM migration state).
    public abstract class UpdaterFragment : MainChildFragment
    {
        public override int TitleResId => Resource.String.sim_evolution_title;

        public abstract void UpdateFragment();

        public override void RefreshBySelectedSimChange() => UpdateFragment();
    }
}
