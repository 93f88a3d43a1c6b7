/*
 * Message priorities from LIFE_SAFETY at 0 to BELOW_NORMAL at 3, plus an invalid marker at 4.
 */
namespace MPNetCIL
{
	public enum Priority
	{
		MPNET_PRIO_LIFE_SAFETY = 0,
		MPNET_PRIO_URGENT = 1,
		MPNET_PRIO_NORMAL = 2,
		MPNET_PRIO_BELOW_NORMAL = 3,
		MPNET_PRIO_INVALID = 4
	}
}
