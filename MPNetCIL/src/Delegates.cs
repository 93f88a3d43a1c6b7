/*
 * Declares the callback signatures whose arguments are raw pointers. State reports arrive as a
 * count plus a pointer to a report array, and log text arrives as sbyte pointers. The receive and
 * transmit callbacks return a bool that crosses as a single byte.
 */
using System.Runtime.InteropServices;

namespace MPNetCIL
{
	internal unsafe delegate void LSVNotifyChangedNodeStateDelegate(uint iReportCount, MPNETAPI.LSVChangedNodeStateReportT* ipArrReports);

	internal unsafe delegate void LSVNotifyChangedStateDelegate(uint iReportCount, MPNETAPI.LSVChangedStateReportT* ipArrReports);

	internal unsafe delegate void LogDelegate(sbyte* ipComponent, LOG4MP.LogLevelT iLogLevel, sbyte* ipMessage);

	internal unsafe delegate void NSVNotifyChangedStateDelegate(uint iReportCount, MPNETAPI.NSVChangedStateReportT* ipArrReports);

	internal unsafe delegate void OnEndSendDelegate(MPNETAPI.SendResultT iResult, ConnectionlessSendCallbackStub* stub);

	/// <summary>
	/// UnmanagedType.U1 makes the bool cross as one byte instead of the default four-byte Win32
	/// BOOL.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe delegate bool OnReceiveDelegate(MPNETAPI.ConnectionlessMessageC* iMessage);

	internal unsafe delegate void RegisterCallbackDelegate(LORLAFEN.CANDrvCallbackIFC2* iCallback);

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe delegate bool StartTransmitDelegate(byte iQueueNumber, LORLAFEN.CANMessageC* iCANMessage);
}
