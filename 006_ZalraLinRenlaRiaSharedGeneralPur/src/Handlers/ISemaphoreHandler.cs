/*
 * Receives notice when a semaphore becomes active or inactive.
 */
namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers
{
	public interface ISemaphoreHandler
	{
        void NotifySemaphoreActive ();
        void NotifySemaphoreInactive ();
	}
}
