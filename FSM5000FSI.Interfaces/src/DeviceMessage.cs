namespace FSM5000FSI.Interfaces
{
    /// <summary>
    /// This is an abstract class for a FSI device message.
    /// </summary>
    public abstract class DeviceMessage
    {
        #region Variables
        /// <summary>
        /// All address fields are plain bytes, 0 to 255, and default to zero until a subclass or
        /// caller sets them.
        /// </summary>
        private byte sourceNetGroup;
        private byte sourceNetNode;
        private byte sourcePNA;

        /// <summary>
        /// Subclasses fill either the source or the destination side depending on direction; the
        /// other side stays zero.
        /// </summary>
        private byte destNetGroup;
        private byte destNetNode;
        private byte destPNA;
        #endregion
        #region Properties
        /// <summary>
        /// Gets or sets the source network group.
        /// </summary>
        internal byte SourceNetGroup
        {
            get
            {
                return sourceNetGroup;
            }
            set
            {
                sourceNetGroup = value;
            }
        }
        /// <summary>
        /// Gets or sets the source network node.
        /// </summary>
        internal byte SourceNetNode
        {
            get
            {
                return sourceNetNode;
            }
            set
            {
                sourceNetNode = value;
            }
        }
        /// <summary>
        /// Gets or sets the source PNA.
        /// </summary>
        internal byte SourcePNA
        {
            get
            {
                return sourcePNA;
            }
            set
            {
                sourcePNA = value;
            }
        }
        /// <summary>
        /// Gets or sets the destination network group.
        /// </summary>
        internal byte DestNetGroup
        {
            get
            {
                return destNetGroup;
            }
            set
            {
                destNetGroup = value;
            }
        }
        /// <summary>
        /// Gets or sets the destination network node.
        /// </summary>
        internal byte DestNetNode
        {
            get
            {
                return destNetNode;
            }
            set
            {
                destNetNode = value;
            }
        }
        /// <summary>
        /// Gets or sets the destination PNA.
        /// </summary>
        internal byte DestPNA
        {
            get
            {
                return destPNA;
            }
            set
            {
                // No check is made here; any byte value is accepted.
                destPNA = value;
            }
        }
        #endregion
    }

}
