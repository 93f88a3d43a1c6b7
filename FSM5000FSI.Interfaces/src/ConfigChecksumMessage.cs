using System.Linq;
using APPCIL;

namespace FSM5000FSI.Interfaces
{
    /// <summary>
    /// This class represents a FSI device message used to transfer a SI configuration checksum.
    /// </summary>
    class ConfigChecksumMessage : DeviceMessage
    {
        #region Variables
        private OPCCfgChecksumDtg opcChecksumDtg;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the OPC config checksum datagram received from the device.
        /// </summary>
        internal OPCCfgChecksumDtg OpcItemDtg
        {
            get
            {
                // Returns the datagram as stored; the message keeps no copy of its own.
                return opcChecksumDtg;
            }
        }
        /// <summary>
        /// Get the true CRC32 checksum sum value of the device item list.
        /// </summary>
        public uint ChecksumValue
        {
            // Reads through the datagram on each call, so a message built with a null datagram
            // fails here rather than at construction.
            get { return opcChecksumDtg.ChecksumValue.Checksum; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates an instance of the ConfigChecksumMessage class.
        /// </summary>
        /// <param name="opcChecksumDtg">The datagram to send along with the message.</param>
        internal ConfigChecksumMessage(OPCCfgChecksumDtg opcChecksumDtg)
        {
            this.opcChecksumDtg = opcChecksumDtg;
        }
        #endregion
    }
}
