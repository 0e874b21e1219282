/*
 * Reports a click on a SIM state view together with its index.
 */
using Android.Views;
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.SimEvolution.Interfaces
{
public interface ISimMigrationListener
{
void OnSimStateClick(View view, int index);
}
}
