/*
 * Receives batches of NSV node-state change reports as an array.
 */
namespace MPNetCIL
{
	public interface INSVNotificationListener
	{
		void NotifyChangedState(NSVChangedStateReport[] reports);
	}
}
