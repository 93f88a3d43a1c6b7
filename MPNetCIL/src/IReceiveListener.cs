/*
 * Handles one received connectionless message; its bool result crosses as one byte.
 */
using System.Runtime.InteropServices;

namespace MPNetCIL
{
	public interface IReceiveListener
	{
		[return: MarshalAs(UnmanagedType.U1)]
		bool OnReceive(ConnectionlessMessage iMessage);
	}
}
