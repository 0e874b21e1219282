/*
 * Notifies a semaphore with an active or inactive state.
 */
namespace ZalraLin.RenlaRia.Common.Handlers
{
    public interface ISemaphoreHandler
    {
        void NotifySemaphore(bool isActive);
    }
}
