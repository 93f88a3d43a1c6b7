using System.Linq;
using FSM5000FSIAPI.Version4;
using APPCIL;

namespace FSM5000FSI.Interfaces
{
    /// <summary>
    /// This class represents a FSI device message used to transfer a SI item state.
    /// </summary>
    class ItemStateMessage : DeviceMessage
    {
        #region Variables
        private FSIItemStateDtg datagram;
        private RemoteCounterDtg datagramRCT;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the Remote Counter datagram received from the device.
        /// </summary>
        internal RemoteCounterDtg DatagramRCT
        {
            get
            {
                return datagramRCT;
            }
        }
        /// <summary>
        /// Gets the datagram received from the device.
        /// </summary>
        internal FSIItemStateDtg Datagram
        {
            get
            {
                return datagram;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates an instance of the ItemStateMessage class.
        /// </summary>
        /// <param name="datagram">RemoteCounter datagram to send along with the message.</param>
        internal ItemStateMessage(RemoteCounterDtg datagram)
        {
            // Exactly one of the two datagrams is set; callers must test which property is
            // non-null before use.
            this.datagramRCT = datagram;
            // Set to null so Datagram identifies a remote counter message.
            this.datagram = null;
        }
        /// <summary>
        /// Creates an instance of the ItemStateMessage class.
        /// </summary>
        /// <param name="datagram">FSIItemState datagram to send along with the message.</param>
        internal ItemStateMessage(FSIItemStateDtg datagram)
        {
            // Set to null so DatagramRCT identifies an item state message.
            this.datagramRCT = null;
            this.datagram = datagram;
        }
        #endregion
    }
}
