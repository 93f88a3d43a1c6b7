/*
 * Receives batches of LSV state and LSV node-state change reports as arrays.
 */
namespace MPNetCIL
{
	public interface ILSVNotificationListener
	{
		void NotifyChangedState(LSVChangedStateReport[] reports);

		void NotifyChangedNodeState(LSVChangedNodeStateReport[] reports);
	}
}
