using System.Diagnostics;
using FSM5000FSI.Trace;

namespace FSM5000FSI.Config
{
    /// <summary>
    /// Similar to the concept of a signal, a port is multicasted by netd over mpnet to subscribed nodes.
    /// Conversely, messages can be effectively unicast through the explicit assignment of a remote node number and port to a message.
    /// </summary>
    public enum MPNetPort : byte
    {
        /// <summary>
        /// Zero is reserved, so a port value left at its default is never a real service.
        /// </summary>
        INVALID   = 0,   // Reserved
        EVH       = 8,   // Event Logging Host (fsievhd4)
        CFG       = 14,  // Config Manager (cfgd)
        TIM       = 17,  // Time Manager (timd)
        CMD       = 19,  // Command Manager (cmdd)
        SSC       = 20,  // Strategy Server (fsisscs)
        OPC       = 21   // OPC Data Access
    }

    /// <summary>
    /// Represents the multi-player networking stack configuration.
    /// </summary>
    public class MPNetConfig
    {
        public const  byte EthernetIFNumber     = 3;
        public const  byte FirstUDPIFNumber     = 16;
        public const  string UDPInterfaceName   = "WINUDP";
        /// <summary>
        /// Used only when UDPPort was never set or was set to 0; the tunnel and multicast defaults
        /// differ so both setups can share a host.
        /// </summary>
        private const int  StandardUDPPortUDPTunnel   = 25000;
        private const int  StandardUDPPortIPMulticast = 25001;

        /// <summary>
        /// Gets or sets the Player Network Address (PNA).
        /// </summary>
        /// <value>
        /// The Player Network Address (PNA).
        /// </value>
        public byte PNA
        {
            set { pna = value; }
            get { return pna; }
        }

        /// <summary>
        /// Gets or sets the local IP address.
        /// </summary>
        /// <value>
        /// LocalIPAddress of the local network interface card.
        /// </value>
        public byte[] LocalIPAddress
        {
            set
            {
                // Arrays of any length but 4 are silently ignored and the previous address stays;
                // a null value throws NullReferenceException.
                if (value.Length == 4)
                    localIPAddress = value;
            }
            
            get { return localIPAddress; }
        }

        /// <summary>
        /// Gets or sets the remote IP address.
        /// </summary>
        /// <value>
        /// The remote IP address of another player. When using IP Multicasting, this value is unused.
        /// </value>
        public byte[] RemoteIPAddress
        {
            set
            {
                if (value.Length == 4)
                    remoteIPAddress = value;
            }

            get { return remoteIPAddress; }
        }

        /// <summary>
        /// Gets or sets this value to the Multicast/Broadcast address used between nodes.
        /// </summary>
        public byte[] MulticastAddress
        {
            set
            {
                if (value.Length == 4)
                    multicastIPAddress = value;
            }

            get { return multicastIPAddress; }
        }

        /// <summary>
        /// If the UDP port is not set in a configuration file, returns the standard port.
        /// </summary>
        public int UDPPort
        {
            set { udpPort = value; }
            get
            {
                if (udpPort == 0)
                {
                    // The default follows UseIPMulticast at read time, e.g. with udpPort 0 and
                    // multicast on this gives 25001, with it off 25000.
                    if (bUseIPMulticast)
                        return StandardUDPPortIPMulticast;
                    else
                        return StandardUDPPortUDPTunnel;
                }
                else
                    return udpPort;
            }
        }

        /// <summary>
        /// Gets or sets the net group number.
        /// </summary>
        /// <value>
        /// The net group number.
        /// </value>
        public byte NetGroupNumber
        {
            set { netGroupNumber = value;  }
            get { return netGroupNumber; }
        }

        /// <summary>
        /// Gets or sets the net node number.
        /// </summary>
        /// <value>
        /// The net node number.
        /// </value>
        public byte NetNodeNumber
        {
            set { netNodeNumber = value; }
            get { return netNodeNumber; }
        }

        /// <summary>
        /// Gets or sets the level of tracing for the netstack.
        /// </summary>
        /// <value>
        /// The netstack trace level.
        /// </value>
        public SourceLevels NetstackTraceLevel
        {
            set { nsTraceLevel = value; }
            get { return nsTraceLevel; }
        }

        /// <summary>
        /// Defines whether IP Multicast is used. If not configured in a configuration file, false is the default.
        /// </summary>
        public bool UseIPMulticast
        {
            set { bUseIPMulticast = value; }
            get { return bUseIPMulticast; }
        }
       
        /// <summary>
        /// Checks that the minimal options for configuration were set.
        /// </summary>
        /// <returns>
        /// True if valid, False
        /// </returns> 
        public bool IsConfigurationValid()
        {
            // Checks stop at the first zero value, so only one error is logged per call even when
            // several settings are missing.
            if (PNA == 0)
            {
                Tracer.TraceError("PNA is invalid.");
                return false;
            }

            // Zero counts as unset for the group and node numbers as well, so 0 is never a usable
            // number.
            if (NetGroupNumber == 0)
            {
                Tracer.TraceError("NetGroup is invalid.");
                return false;
            }

            if (NetNodeNumber == 0)
            {
                Tracer.TraceError("NetNode is invalid.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks that this network configuration is using IP multicasting.
        /// </summary>
        /// <returns>
        /// True if multicasting in use, False
        /// </returns>
        public bool IsMulticast()
        {
            return bUseIPMulticast;
        }

        /// <summary>
        /// Identifies whether tunnel is configured to listen to all addresses.
        /// </summary>
        /// <returns>
        /// True if configured to listen to all addresses, False
        /// </returns>
        public bool IsListeningToAllAddresses()
        {
            bool bresult = true;

            foreach (byte b in remoteIPAddress)
            {
                if (b != 0)
                {
                    bresult = false;
                    break;
                }
            }

            return bresult;
        }

        /// <summary>
        /// The address arrays are handed out by reference, so a caller changing a returned array
        /// changes this configuration.
        /// </summary>
        private byte[]            localIPAddress  = new byte[4];
        private byte[]            remoteIPAddress = new byte[4];
        /// <summary>
        /// Default multicast group when none is configured; a setter call only replaces it with a
        /// 4-byte array.
        /// </summary>
        private byte[]            multicastIPAddress = {239, 192, 0, 1};

        private byte                netGroupNumber;
        private byte                netNodeNumber;
        private byte                pna;
        private int                 udpPort;
        /// <summary>
        /// The netstack logs only errors unless a configuration file sets another level.
        /// </summary>
        private SourceLevels        nsTraceLevel = SourceLevels.Error;
        private bool                bUseIPMulticast = false;
    }
}
