using System;
using System.Linq;
using APPCIL;

namespace FSM5000FSI.Interfaces
{
    /// <summary>
    /// This class represents a FSI device message used for transfering FSI network time.
    /// </summary>
    class NetTimeMessage : DeviceMessage
    {
        #region Variables
        private TimeDtg netTimeDtg;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the time datagram received from the device.
        /// </summary>
        internal TimeDtg NetTimeDtg
        {
            get
            {
                return netTimeDtg;
            }
        }
        /// <summary>
        /// Get the network time.
        /// </summary>
        public DateTime NetTime
        {
            // Reads through the datagram on each call; a null datagram fails here, not in the
            // constructor.
            get { return this.netTimeDtg.Data.NewTime; }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Creates an instance of the NetTimeMessage class.
        /// </summary>
        /// <param name="netTimeDtg">The time datagram to send along with the message.</param>
        internal NetTimeMessage(TimeDtg netTimeDtg)
        {
            // The datagram is kept as given and no address fields are derived from it.
            this.netTimeDtg = netTimeDtg;
        }
        #endregion
    }
}
