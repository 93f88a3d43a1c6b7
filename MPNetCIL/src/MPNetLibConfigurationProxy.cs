using global::System;
using System.Net;
using MPNETAPI;

namespace MPNetCIL
{
	public partial class MPNetLibConfigurationProxy : IMPNetLibConfiguration
	{
		/// <summary>
		/// The stand-in network's configuration that this proxy forwards to.
		/// </summary>
		private MPNetLibConfigurationIFC m_pInterface;

		public MPNetLibConfigurationProxy(MPNetLibConfigurationIFC pInterface)
		{
			m_pInterface = pInterface;
		}

		public void Clear()
		{
			m_pInterface.Clear();
		}

		public byte PNA
		{
			set
			{
				m_pInterface.PNA = value;
			}
		}

		public bool AddUDPTunnel(string interfaceNameStr, byte iInterfaceName, IPEndPoint iLocalAddress, IPEndPoint iRemoteAddress)
		{
			return m_pInterface.AddUDPTunnel(iInterfaceName, iLocalAddress, iRemoteAddress);
		}

		/// <summary>
		/// The stand-in network carries no multicast.
		/// </summary>
		public bool AddIPMulticastInterface(string interfaceNameStr, byte iInterfaceName, IPEndPoint iLocalAddress, IPEndPoint iDestinationAddress)
		{
			return false;
		}

		public bool SetInterfaceID(byte iInterfaceName, byte iInterfaceID)
		{
			return m_pInterface.SetInterfaceID(iInterfaceName, iInterfaceID);
		}

		/// <summary>
		/// The stand-in network has no line supervision.
		/// </summary>
		public bool EnableLineSupervision(byte iIFName, bool iEnable)
		{
			return false;
		}
	}
}
