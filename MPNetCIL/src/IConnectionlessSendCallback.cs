/*
 * Receives the final SendResult of a connectionless send once it completes.
 */
namespace MPNetCIL
{
	public interface IConnectionlessSendCallback
	{
		void OnEndSend(SendResult iResult);
	}
}
