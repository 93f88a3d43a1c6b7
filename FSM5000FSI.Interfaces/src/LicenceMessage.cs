using FSM5000FSIAPI.Version4;

namespace FSM5000FSI.Interfaces
{
    /// <summary>
    /// This class represents a FSI device message used to notify that a license has changed.
    /// </summary>
    class LicenceMessage : DeviceMessage
    {
        #region Variables
        private SILogicalState licencestate;
        #endregion

        #region Properties
        /// <summary>
        /// Gets a license state.
        /// </summary>
        internal SILogicalState LicenceState
        {
            get { return licencestate; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates an instance of the LicenceMessage class.
        /// </summary>
        /// <param name="netgroup">Device network group.</param>
        /// <param name="netnode">Device network node.</param>
        /// <param name="pna">Device PNA.</param>
        /// <param name="licencestate">State of the license.</param>
        internal LicenceMessage(byte netgroup, byte netnode, byte pna, SILogicalState licencestate)
        {
            // Only the source side is set, as this message reports a licence change from the given
            // device; destination fields stay zero.
            this.SourceNetGroup = netgroup;
            this.SourceNetNode = netnode;
            this.SourcePNA = pna;
            // The state is fixed at construction and has no setter.
            this.licencestate = licencestate;
        }
        #endregion
    }
}
