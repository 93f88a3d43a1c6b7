using System;
using System.Diagnostics;

namespace FSM5000FSIAPI.Version2
{
    /// <summary>
    /// Foundation System Interface configuration parameter set up. 
    /// 
    /// An application must populate an instance of this class with the adequate configuration before initializing the API.  
    /// A FSIConfig contains references to the advanced configuration.
    /// </summary>
    public class FSIConfig : MarshalByRefObject
    {
        /// <summary>
        /// Foundation network group number.
        /// </summary>
        private byte netGroupNumber;
        /// <summary>
        /// Foundation network node number.
        /// </summary>
        private byte netNodeNumber;
        /// <summary>
        /// Purpose Network Address.
        /// </summary>
        private byte pna;
        /// <summary>
        /// Local IPAddress that is shared by the Subscriber and Publisher service endpoints.
        /// </summary>
        private byte[] localIPAddress;
        /// <summary>
        /// The location of a Retentive Value Sub System Repository
        /// </summary>
        private string repositoryLocation;
        /// <summary>
        /// The configured level for logging interface trace using a rolling file listener.
        /// </summary>
        private SourceLevels appTraceLevel;
        /// <summary>
        /// Advanced configuration parameter set up (MarshalByRefObject).
        /// </summary>
        private AdvancedFSIConfig advancedFSIConfig;

        /// <summary>
        /// Gets or sets the foundation network group number.
        /// </summary>
        /// <value>The MP net group.</value>
        public byte MPNetGroup
        {
            get
            {
                return netGroupNumber;
            }
            set
            {
                netGroupNumber = value;
            }
        }
        /// <summary>
        /// Gets or sets the foundation network node number.
        /// </summary>
        /// <value>The MP net node.</value>
        public byte MPNetNode
        {
            get
            {
                return netNodeNumber;
            }
            set
            {
                netNodeNumber = value;
            }
        }
        /// <summary>
        /// Gets or sets the Purpose Network Address (PNA).
        /// </summary>
        /// <value>The pna.</value>
        public byte PNA
        {
            get
            {
                return pna;
            }
            set
            {
                pna = value;
            }
        }
        /// <summary>
        /// Gets or sets the local IP address associated with the FSIPUB  and FSISUB interfaces.
        /// </summary>
        /// <value>The local IP address.</value>
        public byte[] LocalIPAddress
        {
            get
            {
                return localIPAddress;
            }
            set
            {
                // An array that is not exactly 4 bytes long is ignored, and the field stays null
                // on a new instance. A null array throws.
                if (value.Length == 4)
                {
                    localIPAddress = value;
                }
            }
        }
        /// <summary>
        /// Get or set the location of  a Retentive Value Sub System Repository.
        /// </summary>
        /// <value>The repository location.</value>
        public string RepositoryLocation
        {
            get
            {
                return repositoryLocation;
            }
            set
            {
                repositoryLocation = value;
            }
        }
        /// <summary>
        /// Get or set the level for logging interface trace using a rolling file listener.
        /// </summary>
        /// <value>The trace level.</value>
        public SourceLevels TraceLevel
        {
            get
            {
                return appTraceLevel;
            }
            set
            {
                appTraceLevel = value;
            }
        }

        /// <summary>
        /// Gets or sets the advanced configuration parameter set up (MarshalByRefObject).
        /// </summary>
        /// <value>The advanced configuration.</value>
        public AdvancedFSIConfig AdvancedFSIConfig
        {
            get
            {
                return advancedFSIConfig;
            }
            set
            {
                // This is kept as a reference and is never created here, so it stays null until it
                // is set.
                advancedFSIConfig = value;
            }
        }
    }
} //end namespace
