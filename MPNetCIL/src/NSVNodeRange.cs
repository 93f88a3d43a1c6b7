/*
 * Holds one bound, NSV_NODE_USER_LAST, set to 240.
 */
namespace MPNetCIL
{
	public enum NSVNodeRange
	{
		NSV_NODE_USER_LAST = 240
	}
}
