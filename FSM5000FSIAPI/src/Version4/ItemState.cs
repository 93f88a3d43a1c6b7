using System;

namespace FSM5000FSIAPI.Version4
{
    /// <summary>
    /// Contains object attribut information from
    /// the monitoring data. Used by the ACM to
    /// put object information into the repository and
    /// used by the device agent to returning obect
    /// information, and by the GUI to display object
    /// information.
    /// </summary>
    [Serializable]
    public class ItemState
    {
        /// <summary>
        /// Immutable snapshot of one element's state; all values are fixed by the constructor.
        /// </summary>
        private SIID siid;
        private SIAdminState adminState;
        private SILogicalState logicalState;
        private SICompoundState compoundState;
        private DateTime timeStamp;
        private Classification classification;
        private StateOfHandling stateOfHandling;
        /// <summary>
        /// Sequence number carried with the state, exposed as SequenceNumber.
        /// </summary>
        private SeedSequenceNumber seedSequenceNumber;

        public SIID SIID { get { return siid; } }
        public SIAdminState AdminState { get { return adminState; } }
        public SILogicalState LogicalState { get { return logicalState; } }
        public SICompoundState CompoundState { get { return compoundState; } }
        public DateTime TimeStamp { get { return timeStamp; } }
        public Classification Classification { get { return classification; } }
        public StateOfHandling StateOfHandling { get { return stateOfHandling; } }
        public SeedSequenceNumber SequenceNumber { get { return seedSequenceNumber; } }


        /// <summary>
        /// Arguments are stored as given, with no null or consistency checks.
        /// </summary>
        public ItemState(SIID siid, SIAdminState adminState, SILogicalState logicalState, SICompoundState compoundState, DateTime ts, Classification classif, StateOfHandling soH, SeedSequenceNumber sequenceNumber)
        {
            this.siid = siid;
            this.adminState = adminState;
            this.logicalState = logicalState;
            this.compoundState = compoundState;
            seedSequenceNumber = sequenceNumber;
            timeStamp = ts;
            classification = classif;
            stateOfHandling = soH;
        }
    }
}
