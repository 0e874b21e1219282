/*
 * Lets callers ask an implementer to start its timer.
 */
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments.Interfaces
{
    public interface IChatTimerHelper
    {
        void StartTimer();
    }
}
