/*
 * Managed node states that LSVNodeStateConverter casts to and from MPNETAPI.LSVNodeStateT.
 */
namespace MPNetCIL
{
	public enum LSVNodeState
	{
		LSV_NODESTATE_UNDEFINED = 0,
		LSV_NODESTATE_OK = 1,
		LSV_NODESTATE_MISSED = 2
	}
}
