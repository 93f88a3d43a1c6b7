using System;

namespace FSM5000FSIAPI.Version4
{
	/// <summary>
	/// Function type of an item type. The panels number their own types from the values below
	/// upwards, in the order of the function types in the mapping schema.
	/// </summary>
	[Serializable]
	public enum FunctionType : byte
	{
		NULL,
		FT_COMM,
		FT_FSM5000FSINODELICENCE
	}
}
