using System.Linq;
using APPCIL;
using FSM5000FSIAPI.Version4;

namespace FSM5000FSI.Interfaces
{
    /// <summary>
    /// This class represents a FSI device message used to transfer a SI item list.
    /// </summary>
    class ItemListMessage : DeviceMessage
    {
        #region Variables
        private OPCItemDtg opcItemDtg;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the OPC item datagram received from the device.
        /// </summary>
        internal OPCItemDtg OpcItemDtg
        {
            get
            {
                return opcItemDtg;
            }
        }

        /// <summary>
        /// The fragment received is the last that will be transmitted
        /// during the config download convention.
        /// </summary>
        internal bool IsLastFragment
        {
            // Read from the datagram on each call; a null datagram fails here.
            get { return this.opcItemDtg.LastFragmentFlag; }
        }

        /// <summary>
        /// This facilty is best used during upload conventions for messages 
        /// to make sure that the item list items are stored sequentially to
        /// match in appropriate checksums.
        /// </summary>
        internal byte FragmentNumber
        {
            // A byte, so fragment numbers range from 0 to 255; ordering stored fragments by this
            // number keeps the item list in the order the checksum covers.
            get { return this.opcItemDtg.FragmentNumber; }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Creates an instance of the ItemListMessage class.
        /// </summary>
        /// <param name="opcItemDtg">The OpcItem datagram to send along with the message.</param>
        internal ItemListMessage(OPCItemDtg opcItemDtg)
        {
            // No address fields are filled; the source and destination bytes stay zero.
            this.opcItemDtg = opcItemDtg;
        }
        #endregion
    }
}
