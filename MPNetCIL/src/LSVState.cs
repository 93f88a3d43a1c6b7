namespace MPNetCIL
{
	public enum LSVState
	{
		LSV_STATE_UNDEFINED = 0,
		LSV_STATE_OK = 1,
		LSV_STATE_BROKEN = 2,
		/// <summary>
		/// INVALID comes after the valid line states.
		/// </summary>
		LSV_STATE_INVALID = 3
	}
}
