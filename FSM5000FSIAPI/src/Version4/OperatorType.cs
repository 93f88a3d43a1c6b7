using System;

namespace FSM5000FSIAPI.Version4
{
	/// <summary>
	/// Who or what a panel command is operated as.
	/// </summary>
	[Serializable]
	public enum OperatorType : byte
	{
		NotSpecified,
		Off,
		On,
		Pulse,
		FSI_GENERIC,
		OPC
	}
}
