namespace FSM5000FSI.Interfaces
{
    /// <summary>
    /// This class represents a FSI device message used for transfering line supervision events.
    /// </summary>
    class LineSupervisionMessage : DeviceMessage
    {
        #region Variables
        private LSVNodeStatus linestate;
        #endregion

        /// <summary>
        /// Defines line supervision codes.
        /// </summary>
        internal enum LSVNodeStatus : byte
        {
            /// <summary>
            /// Zero is the default value of the enum, so an unset status reads as UNDEFINED.
            /// </summary>
            UNDEFINED = 0,
            MISSED = 1,
            DETECTED = 2,
            BROKEN = 3
        };

        #region Properties
        /// <summary>
        /// Gets a line state.
        /// </summary>
        internal LSVNodeStatus LineState
        {
            get { return linestate; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates an instance of the LineSupervisionMessage class.
        /// </summary>
        /// <param name="linestate">Line state to transfer.</param>
        internal LineSupervisionMessage(LSVNodeStatus linestate)
        {
            // No address fields are set, so all source and destination bytes stay zero.
            this.linestate = linestate;
        }
        #endregion
    }
}
