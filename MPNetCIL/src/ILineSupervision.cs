/*
 * Lets callers add or remove LSV listeners and query the LSVState of one interface by its byte ID.
 */
namespace MPNetCIL
{
	public interface ILineSupervision
	{
		void AddNotificationListener(ILSVNotificationListener iListener);

		void RemoveNotificationListener(ILSVNotificationListener ipListener);

		LSVState GetLineState(byte iInterfaceId);
	}
}
