/*
 * Outcomes of a connectionless send, reported as the return of SendConnectionless or through
 * IConnectionlessSendCallback.OnEndSend; SUCCESS is 0.
 */
namespace MPNetCIL
{
	public enum SendResult
	{
		MPNET_SR_SUCCESS = 0,
		MPNET_SR_STACKISFULL = 1,
		MPNET_SR_TIMEOUT = 2,
		MPNET_SR_DISPLACED = 3,
		MPNET_SR_OUTOFMEMORY = 4,
		MPNET_SR_NO_ROUTE = 5,
		MPNET_SR_RCV_REJECT = 6,
		MPNET_SR_FAILED = 7,
		MPNET_SR_BADINTERFACE = 8,
		MPNET_SR_RESET = 9,
		MPNET_SR_CLOSED = 10,
		MPNET_SR_INVALID = 11
	}
}
