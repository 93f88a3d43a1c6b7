using APPCIL;

namespace FSM5000FSI.Interfaces
{
    /// <summary>
    /// This class represents a FSI device message used for communication with a PNA device like for example
    /// a OPC Server or Info Unit.
    /// </summary>
    class DeviceControlMessage : DeviceMessage
    {
        #region Variables
        private byte port;
        private OPCServerControlEnum devControlCode;
        private byte controlArg;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the destination message port.
        /// </summary>
        internal byte Port
        {
            get
            {
                return port;
            }
        }
        /// <summary>
        /// Gets or sets the device control code.
        /// </summary>
        internal OPCServerControlEnum DevControlCode
        {
            get
            {
                return devControlCode;
            }
            set
            {
                // Changing the code after construction does not recompute the port, which stays as
                // chosen for the original code.
                devControlCode = value;
            }
        }
        /// <summary>
        /// Gets or sets the control argument.
        /// </summary>
        internal byte ControlArg
        {
            get { return controlArg; }
            set { controlArg = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates an instance of the DeviceControlMessage.
        /// </summary>
        /// <param name="destPNA">Destination device PNA.</param>
        /// <param name="devControlCode">The device control code.</param>
        internal DeviceControlMessage(byte destPNA, OPCServerControlEnum devControlCode)
        {
            // Commands without an argument send zero as the control argument.
            this.setMembers(destPNA, devControlCode, 0);
        }
        /// <summary>
        /// Creates an instance of the DeviceControlMessage.
        /// </summary>
        /// <param name="destPNA">Destination device PNA.</param>
        /// <param name="devControlCode">The device control code.</param>
        /// <param name="controlArg">An argument for the command if needed.</param>
        internal DeviceControlMessage(byte destPNA, OPCServerControlEnum devControlCode, byte controlArg)
        {
            this.setMembers(destPNA, devControlCode, controlArg);
        }
        private void setMembers(byte destPNA,
                                OPCServerControlEnum devControlCode,
                                byte controlArg)
        {
            // Only the destination PNA is set; network group and node stay at zero unless set by
            // the caller.
            this.DestPNA = destPNA;
            // Only the requests of the OPC dialogue pick a port, the panel's OPC port; any other
            // code leaves the port at its default of zero.
            switch (devControlCode)
            {
                case OPCServerControlEnum.RequestAssignment:
                case OPCServerControlEnum.RequestConfigChecksum:
                case OPCServerControlEnum.RequestItemTypes:
                case OPCServerControlEnum.RequestItems:
                case OPCServerControlEnum.RequestAllItemStates:
                    {
                        this.port = 21;
                        break;
                    }
            }
            this.devControlCode = devControlCode;
            this.controlArg = controlArg;
        }
        #endregion
    }
}
