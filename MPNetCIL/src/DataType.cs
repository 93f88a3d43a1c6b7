/*
 * Enumerates the data kinds a message can carry, ending with an invalid marker.
 */
namespace MPNetCIL
{
	public enum DataType
	{
		MPNET_DT_TOBECOPIED = 0,
		MPNET_DT_CONSTANT = 1,
		MPNET_DT_BUFFER = 2,
		MPNET_DT_INVALID = 3
	}
}
