/*
 * Software-version message: one constructor addresses a destination PNA, and the other reports a
 * source PNA with its compatibility result.
 */
namespace FSM5000FSI.Interfaces
{
    class SWVersionInfoMessage : DeviceMessage
    {
        private bool isSWCompatible;
        internal bool IsSWCompatible
        {
            get { return isSWCompatible; }
        }

        /// <summary>
        /// IsSWCompatible stays false for messages built this way.
        /// </summary>
        internal SWVersionInfoMessage(byte destPNA)
	    {
            this.DestPNA = destPNA;
	    }

        internal SWVersionInfoMessage(byte sourcePNA, bool isSWCompatible)
	    {
            this.SourcePNA = sourcePNA;
            this.isSWCompatible = isSWCompatible;
	    }
    }
}
