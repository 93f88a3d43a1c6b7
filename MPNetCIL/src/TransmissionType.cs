/*
 * Unicast or multicast delivery, with an invalid marker last.
 */
namespace MPNetCIL
{
	public enum TransmissionType
	{
		MPNET_TT_UNICAST = 0,
		MPNET_TT_MULTICAST = 1,
		MPNET_TT_INVALID = 2
	}
}
