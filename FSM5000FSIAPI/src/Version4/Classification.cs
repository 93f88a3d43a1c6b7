using System;

namespace FSM5000FSIAPI.Version4
{
	/// <summary>
	/// Numbers follow APPCIL's ClassificationEnum, which is cast across; an event is its
	/// information class.
	/// </summary>
	[Serializable]
	public enum Classification : byte
	{
		Event = 1
	}
}
