using System.Linq;
using FSM5000FSIAPI.Version4;
using APPCIL;

namespace FSM5000FSI.Interfaces
{
    /// <summary>
    /// This class represents a FSI device message used to transfer an item type and its properties.
    /// </summary>
    class ItemTypeMessage : DeviceMessage
    {
        #region Variables
        private OPCItemTypeDtg opcItemTypeDtg;
        #endregion
        #region Properties
        /// <summary>
        /// Gets the OPC item type datagram received from the device.
        /// </summary>
        internal OPCItemTypeDtg OpcItemTypeDtg
        {
            get
            {
                return opcItemTypeDtg;
            }
        }
        /// <summary>
        /// The fragment received is the last that will be transmitted
        /// from the PC and into FSI during download.
        /// </summary>
        internal bool IsLastFragment
        {
            get
            {
                // Read from the datagram on each call; a null datagram fails here.
                return this.opcItemTypeDtg.LastFragmentFlag;
            }
        }

        /// <summary>
        /// This facility is to be used when uploading and once received by the
        /// PC, it should be used to store the contents of the datagram in a 
        /// defined list on the PC, so that the checksum can be calculated in the
        /// correct order.
        /// </summary>
        internal byte FragmentNumber
        {
            // A byte, 0 to 255; storing fragments by this number lets the checksum be computed
            // over types in order.
            get { return this.opcItemTypeDtg.FragmentNumber; }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Creates an instance of the ItemTypeMessage class.
        /// </summary>
        /// <param name="opcItemTypeDtg">The OpcItemType datagram to send along with the message.</param>
        internal ItemTypeMessage(OPCItemTypeDtg opcItemTypeDtg)
        {
            // No address fields are filled from the datagram.
            this.opcItemTypeDtg = opcItemTypeDtg;
        }
        #endregion
    }
}
