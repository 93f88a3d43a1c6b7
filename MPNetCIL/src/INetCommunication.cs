/*
 * Sends connectionless messages with a completion callback and binds receive listeners to byte
 * ports.
 */
using System;
using System.Runtime.InteropServices;

namespace MPNetCIL
{
	public interface INetCommunication
	{
		/// <summary>
		/// The result comes back typed as System.Enum, so callers must cast it to the concrete
		/// enum.
		/// </summary>
		Enum SendConnectionless(ConnectionlessMessage message, IConnectionlessSendCallback callback);

		[return: MarshalAs(UnmanagedType.U1)]
		bool RegisterReceiveListener(byte iPort, IReceiveListener ipListener);

		void UnregisterReceiveListener(byte iPort, IReceiveListener ipListener);
	}
}
