/*
 * Adapts an OnReceiveDelegate callback to an IReceiveListener. It wraps the incoming message
 * pointer in a ConnectionlessMessage and returns the listener's answer unchanged.
 */
using System.Runtime.InteropServices;
using MPNETAPI;

namespace MPNetCIL
{
	internal class OnReceiveDelegateWrapper
	{
		private IReceiveListener mDestinationInterface;

		private OnReceiveDelegate mDelegate;

		public unsafe OnReceiveDelegateWrapper(IReceiveListener wrappedInterface)
		{
			mDestinationInterface = wrappedInterface;
			// Held in a field so the delegate lives as long as this wrapper does.
			mDelegate = OnReceive;
		}

		[return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
		private unsafe bool OnReceive(ConnectionlessMessageC* iMessage)
		{
			ConnectionlessMessage message = new ConnectionlessMessage(iMessage);
			return mDestinationInterface.@OnReceive(message);
		}
	}
}
