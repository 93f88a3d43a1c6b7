using System;

namespace FSM5000FSIAPI.Version4
{
	/// <summary>
	/// Handling of a state: new, waiting for acknowledgement, handled, or the source's own state.
	/// </summary>
	[Serializable]
	public enum StateOfHandling : byte
	{
		NEW,
		PendingOnAck,
		Handled,
		Source
	}
}
