using System;
using System.Diagnostics;

namespace FSM5000FSIAPI.Version4
{
    /// <summary>
    /// Config class is used to define the behaviour of the ACM/FSI module. It must be
    /// filled by the client who uses the API. 
    /// </summary>
    public class AdvancedFSIConfig : MarshalByRefObject
    {
        /// <summary>
        /// Default settings for UDP transport; the default flags record whether the client has
        /// overridden the address or port.
        /// </summary>
        private byte[] multicastAddress = null;                             // UDP Multicast Address for all modules
        private UInt16 portnumber = 0;                                      // UDP Port number for all modules
        private SourceLevels netstackTraceLevel = SourceLevels.Error;       // Tracelevel for Trace-Listener
        private bool bUseIPMulticast = true;                                // flag to signal use IP Multicast
        private bool bDefaultMulticast = true;                              // Default flag: signals use automatic multicast address generation
        private bool bDefaultPortNumber = true;                             // Default flag: signals use automatic port number generation

        /// <summary>
        /// defines if the FSI uses IP Multicast or not
        /// </summary>
        public bool IsIPMulticast
        {
            get { return bUseIPMulticast; }
            set { bUseIPMulticast = value; }
        }

        /// <summary>
        /// defines if the FSI uses the local multicast address or not
        /// </summary>
        public bool IsDefaultMulticast { get { return bDefaultMulticast; } }

        /// <summary>
        /// defines the IP Multicast address used by all FSI and ACM instances
        /// </summary>
        public byte[] MulticastAddress { 
            get { return multicastAddress; }
            set { 
                // Only a four-byte address is accepted; any other length is silently ignored and
                // leaves the default flag set. A null value throws.
                if (value.Length == 4) 
                {
                    multicastAddress = value;
                    // Once a valid address is set, the default flag can never return to true for
                    // this instance.
                    bDefaultMulticast = false; 
                } 
            }
        }

        /// <summary>
        /// defines if the FSI uses the standard port number or not
        /// </summary>
        public bool IsDefaultPortNumber { get { return bDefaultPortNumber; } }

        /// <summary>
        /// defines the port number of UDP messages used by all FSI and ACM instances
        /// </summary>
        public UInt16 PortNumber { 
            get { return portnumber; } 
            // Any assignment, even zero, clears the default flag, so zero set explicitly differs
            // from the default zero.
            set { portnumber = value; bDefaultPortNumber = false; } 
        }

        /// <summary>
        /// defines which messages shall be traced
        /// </summary>
        public SourceLevels NetstackTraceLevel { get { return netstackTraceLevel; } set { netstackTraceLevel = value; } }

        //
        // constructor
        //
        public AdvancedFSIConfig()
        {
            bDefaultPortNumber  = true;
            portnumber          = 0;                    // Client-Modul does not specify IP port address for UDP messages

            bUseIPMulticast   = true;
            bDefaultMulticast    = true;
            // Four zero bytes stand for no address given; the default flag, not the bytes, tells
            // the two apart.
            multicastAddress    = new byte[4];          // Client-Modul does not specify IP multicast address

            netstackTraceLevel = SourceLevels.Error;     // TRACE output "just" for Errors
        }
    }
}
