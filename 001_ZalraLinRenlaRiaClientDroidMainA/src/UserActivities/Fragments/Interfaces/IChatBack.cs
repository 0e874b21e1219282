/*
 * Exposes a settable isBack flag for implementers to read and change.
 */
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments.Interfaces
{
    public interface IChatBack
    {
        bool isBack { get; set; }

    }
}
