/*
 * Node states returned by INodeSupervision.GetNodeState, with an invalid marker last.
 */
namespace MPNetCIL
{
	public enum NSVNodeState
	{
		NSV_STATE_UNDEFINED = 0,
		NSV_STATE_MISSED = 1,
		NSV_STATE_DETECTED = 2,
		NSV_STATE_INVALID = 3
	}
}
