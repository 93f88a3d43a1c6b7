using FSM5000FSIAPI.Version4;

using VeltaRio.BISOPC;

namespace VeltaRio.BISOPC
{
	/// <summary>
	/// Zur Verwendung des LzMappingRepository in der OPC-Server-Programmiering.
	/// </summary>
	internal interface IStateMapper
	{
		/// <summary>
		/// Returns null when the pair has no mapping, so callers must check for null.
		/// </summary>
		LzStateChangeData DoStateConversion(FunctionType ftype, byte  compoundState);
	}
}
