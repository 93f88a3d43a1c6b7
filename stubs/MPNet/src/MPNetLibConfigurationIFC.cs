// Stand-in for the native MPNet network library (MPNETAPI) that MPNetCIL wraps: its
// configuration, a node's PNA and its one UDP tunnel.
using System.Net;

namespace MPNETAPI
{
    public class MPNetLibConfigurationIFC
    {
        public byte PNA;

        public byte InterfaceName;

        /// <summary>
        /// The address and port the node receives on; null while no tunnel is added.
        /// </summary>
        public IPEndPoint LocalAddress;

        /// <summary>
        /// Where all traffic goes. When its address is all zero, each PNA's endpoint is learned
        /// from the traffic received instead.
        /// </summary>
        public IPEndPoint RemoteAddress;

        public void Clear()
        {
            PNA = 0;
            LocalAddress = null;
            RemoteAddress = null;
        }

        /// <summary>
        /// The stand-in carries one tunnel; a second one is refused.
        /// </summary>
        public bool AddUDPTunnel(byte interfaceName, IPEndPoint localAddress, IPEndPoint remoteAddress)
        {
            if (LocalAddress != null)
            {
                return false;
            }
            InterfaceName = interfaceName;
            LocalAddress = localAddress;
            RemoteAddress = remoteAddress;
            return true;
        }

        /// <summary>
        /// The stand-in has no use for interface IDs; true when the interface exists.
        /// </summary>
        public bool SetInterfaceID(byte interfaceName, byte interfaceID)
        {
            return LocalAddress != null && interfaceName == InterfaceName;
        }
    }
}
