using System;

namespace FSM5000FSIAPI.Version2
{
    /// <summary>
    /// A structure to store information about a Foundation item state. It only applies to mimic equipment (HI/LO limit Analog indicator, Level Indicator, etc.), data indicators (Current Indicator, Time Indicator, Bar Graph Indicator, etc.) and control points (Pushbutton, Thumbwheel, Toggle Switch, Binary Counter, HI/LO limit Preset).
    /// </summary>
    [Serializable]
    public class ItemState
    {
        /// <summary>
        /// Private instance variables
        /// </summary>
        private SIID siid;
        private SIAdminState adminState;
        private SILogicalState logicalState;
        private SICompoundState compoundState;
        private DateTime timeStamp;
        private Classification classification;
        private StateOfHandling stateOfHandling;
        /// <summary>
        /// The Seed and Sequence Number provide a unique message identification scheme.
        /// 
        /// The Sequence Number is a count of changes to the memory area.
        /// 
        /// The Seed Number is both variable and unique.
        /// 
        /// It becomes unique when a power cycle occurs. This allows the clients to determine that a change has been made while not connected to the storage system.
        /// </summary>
        private SeedSequenceNumber seedSequenceNumber;
        
        /// <summary>
        /// Gets a System Identifier.  It is used as a unique indentifier for every Foundation Item in a given network managed by a FSM 5000 Master Panel. It is comprised of the Net Group Number, Net Node Number, Function Type and SI Number. The three first items together are called an absolute SIID. They represent the path to the item on the Foundation network.
        /// </summary>
        /// <value>The SIID.</value>
        public SIID SIID
        {
            get
            {
                return siid;
            }
        }
        /// <summary>
        /// Returns a foundation item's Indication software switch. This represents what the operator wants the foundation item to do: either turn on, or turn off, or blink or something else.
        /// </summary>
        /// <value>The admin state.</value>
        public SIAdminState AdminState
        {
            get
            {
                return adminState;
            }
        }
        /// <summary>
        /// Returns a foundation item's Indication software switch. This represents what the operator wants the foundation item to do: either turn on, or turn off, or blink or something else.
        /// </summary>
        /// <value>The logical state.</value>
        public SILogicalState LogicalState
        {
            get
            {
                return logicalState;
            }
        }
        /// <summary>
        /// Gets the compound state.
        /// </summary>
        /// <value>The compound state.</value>
        public SICompoundState CompoundState
        {
            get
            {
                return compoundState;
            }
        }
        /// <summary>
        /// Returns the time of the last logical state.
        /// </summary>
        /// <value>The time stamp.</value>
        public DateTime TimeStamp
        {
            get
            {
                return timeStamp;
            }
        }
        /// <summary>
        /// Gets the classification.
        /// </summary>
        /// <value>The classification.</value>
        public Classification Classification
        {
            get
            {
                return classification;
            }
        }
        /// <summary>
        /// Gets the state of handling.
        /// </summary>
        /// <value>The state of handling.</value>
        public StateOfHandling StateOfHandling
        {
            get
            {
                return stateOfHandling;
            }
        }
        /// <summary>
        /// Gets the sequence number which is a unique message identification scheme.
        /// </summary>
        /// <value>The sequence number.</value>
        public SeedSequenceNumber SequenceNumber
        {
            get
            {
                return seedSequenceNumber;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="siid">The SI ID.</param>
        /// <param name="adminState">State of the admin.</param>
        /// <param name="logicalState">State of the logical.</param>
        /// <param name="compoundState">State of the compound.</param>
        /// <param name="ts">The time of the last logical state.</param>
        /// <param name="classif">The classification.</param>
        /// <param name="soH">The state of handling.</param>
        /// <param name="sequenceNumber">The sequence number which is a unique message identification scheme.</param>
        public ItemState(SIID siid, SIAdminState adminState, SILogicalState logicalState, SICompoundState compoundState, DateTime ts, Classification classif, StateOfHandling soH, SeedSequenceNumber sequenceNumber)
        {
            this.siid = siid;
            this.adminState = adminState;
            this.logicalState = logicalState;
            this.compoundState = compoundState;
            // Stored as given, so a null or invalid number is kept as it is.
            seedSequenceNumber = sequenceNumber;
            timeStamp = ts;
            classification = classif;
            stateOfHandling = soH;

        }


    }
} //end namespace
