using System;
using System.Diagnostics;

namespace FSM5000FSIAPI.Version3
{
    /// <summary>
    /// Advanced FSI Configuration parameter set up class.
    /// Defines advanced trace settings and other configuration settings that are unique to the .NET Remoting (Publisher/Subscriber) connection layer. 
    /// This class inherits from System.MarshalbyRefObject so that it can be used in the FSIAGENT dll.
    /// AdvancedFSIConfigdefines the variables needed to configure IP multicast or IP unicast point to point connectivity, port number for the .NET Remote Service (Publisher), IP address associated with the FSIPUB/FSI Subscriber interface, path to the retention port number and IP address as well as the tracelevel of the application.
    /// </summary>
    public class AdvancedFSIConfig : MarshalByRefObject
    {
        /// <summary>
        /// Whether the underlying communication engine (FSM .NET Remoting) uses IP Multicast or IP Unicast mechanism for transmitting and receiving messages.
        /// </summary>
        private bool bUseIPMulticast;
        /// <summary>
        /// Multicast Address. Default: 239.100.100.100
        /// </summary>
        private byte[] multicastAddress;
        /// <summary>
        /// Port Number. Each visual display should have a distinct (unique) port number from all other visual displays. This is especially true if they are running on the same physical device. Default: 7777
        /// </summary>
        private ushort portnumber;
        /// <summary>
        /// Whether or not the generated multicast address was to be used.
        /// </summary>
        private bool bDefaultMulticast;
        /// <summary>
        /// Whether or not the generated port number should be used.
        /// </summary>
        private bool bDefaultPortNumber;

        /// <summary>
        /// Gets or sets whether the application should use IP Unicast mechanism. Otherwise, IP Multicast is used.
        /// </summary>
        /// <value>True if it uses IP Multicast, otherwise it uses IP Unicast.</value>
        public bool IsIPMulticast
        {
            get
            {
                return bUseIPMulticast;
            }
            set
            {
                bUseIPMulticast = value;
            }
        }
        /// <summary>
        /// Returns whether the application uses the default IP multicast address.
        /// </summary>
        /// <value>True if it uses default IP Multicast address.</value>
        public bool IsDefaultMulticast
        {
            get
            {
                return bDefaultMulticast;
            }
        }
        /// <summary>
        /// Gets or sets the multicast address.
        /// </summary>
        /// <value>Multicast address with an additional check if it has 4 octets and whether bDefaultMulticast is set.</value>
        public byte[] MulticastAddress
        {
            get
            {
                return multicastAddress;
            }
            set
            {
                // An array that is not exactly 4 bytes long is ignored without any error, and the
                // old address is kept. A null array throws.
                if (value.Length == 4)
                {
                    multicastAddress = value;
                    // Any accepted address clears the default flag.
                    bDefaultMulticast = false;
                }
            }
        }
        /// <summary>
        /// Returns whether the application uses the default port number.
        /// </summary>
        /// <value>True if it uses the default port number.</value>
        public bool IsDefaultPortNumber
        {
            get
            {
                return bDefaultPortNumber;
            }
        }
        /// <summary>
        /// Gets the port number.
        /// </summary>
        /// <value>Set the port number. BDefaultPortNumber is set to false.</value>
        public ushort PortNumber
        {
            get
            {
                return portnumber;
            }
            set
            {
                portnumber = value;
                // Setting any port, including 0, clears the default flag.
                bDefaultPortNumber = false;
            }
        }

        private SourceLevels netstackTraceLevel;
        /// <summary>
        /// Indicates the level of tracing desired by the netstack.
        /// </summary>
        public SourceLevels NetstackTraceLevel
        {
            get
            {
                return netstackTraceLevel;
            }
            set
            {
                netstackTraceLevel = value;
            }
        }

        /// <summary>
        /// Constructor is default.  Default values are applied for the Advanced FSI Config.
        /// </summary>
        public AdvancedFSIConfig()
        {
            // The defaults are port 7777, multicast on, and the address 239.100.100.100. Both
            // default flags start true, until a value is set.
            bDefaultPortNumber = true;
            portnumber = 7777;
            bUseIPMulticast = true;
            bDefaultMulticast = true;
            multicastAddress = new byte[] { 239, 100, 100, 100 };
            /*Set up a default for trace listener.  This is important.*/
            netstackTraceLevel = SourceLevels.Error;
        }

    }
}
