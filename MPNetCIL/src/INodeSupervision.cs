/*
 * Lets callers add or remove NSV listeners and query one node's state by PNA.
 */
namespace MPNetCIL
{
	public interface INodeSupervision
	{
		void AddNotificationListener(INSVNotificationListener ipListener);

		void RemoveNotificationListener(INSVNotificationListener ipListener);

		NSVNodeState GetNodeState(byte iPNA);
	}
}
