/*
 * Describes the configuration calls. They clear the configuration, set the node's PNA, add UDP
 * tunnel or IP multicast interfaces keyed by a byte interface name, assign interface IDs and
 * switch line supervision per interface. Every bool result and the iEnable flag cross as single
 * bytes.
 */
using System.Net;
using System.Runtime.InteropServices;

namespace MPNetCIL
{
	public interface IMPNetLibConfiguration
	{
		void Clear();

		byte PNA { set; }

		[return: MarshalAs(UnmanagedType.U1)]
		bool AddUDPTunnel(string interfaceNameStr, byte iInterfaceName, IPEndPoint iLocalAddress, IPEndPoint iRemoteAddress);

		[return: MarshalAs(UnmanagedType.U1)]
		bool AddIPMulticastInterface(string interfaceNameStr, byte iInterfaceName, IPEndPoint iLocalAddress, IPEndPoint iDestinationAddress);

		[return: MarshalAs(UnmanagedType.U1)]
		bool SetInterfaceID(byte iInterfaceName, byte iInterfaceID);

		[return: MarshalAs(UnmanagedType.U1)]
		bool EnableLineSupervision(byte iIFName, [MarshalAs(UnmanagedType.U1)] bool iEnable);
	}
}
