using System;
using APPCIL;
using LORLAFEN;

namespace FSM5000FSI.Interfaces
{
    /// <summary>
    /// This class represents a FSI device message use to send an operator command.
    /// </summary>
    internal class CommandMessage : DeviceMessage
    {
        #region Variables
        private SIID address;
        private byte commandId;
        private OperatorTypeEnum operatorType;
        private SeedSequenceNumber seqNum;
        private String commandParameter;
        #endregion

        #region Properties
        /// <summary>
        /// The destination SI network group.
        /// </summary>
        internal byte DestGroup
        {
            get
            {
                // Reads through the address on each call; a null address fails here and already in
                // the constructor.
                return address.NetGroupNbr.Value;
            }
        }
        /// <summary>
        /// Gets the destination SI network node.
        /// </summary>
        internal byte DestNode
        {
            get
            {
                return address.NetNodeNbr.Value;
            }
        }
        /// <summary>
        /// Gets the destination port.
        /// </summary>
        internal byte Port
        {
            get
            {
                // The port is fixed for every command message, whatever the address or command id.
                return 19;
            }
        }

        /// <summary>
        /// Gets the sequence seed number.
        /// </summary>
        internal SeedSequenceNumber SeedSequenceNumber
        {
            // The seed sequence number is passed unchanged into every OPCCommand built from this
            // message.
            get { return this.seqNum; }
        }

        /// <summary>
        /// Gets the type of the operator.
        /// </summary>
        internal OperatorTypeEnum OperatorType
        {
            get { return this.operatorType; }
        }

        /// <summary>
        /// Gets the command.
        /// </summary>
        internal OPCCommand Command
        {
            get
            {
                // A new OPCCommand is built on every read from the stored fields, so repeated
                // reads give separate objects with equal content.
                return new OPCCommand(address, commandId, operatorType, seqNum, commandParameter);
            }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Creates an instance of the CommandMessage class.
        /// </summary>
        /// <param name="address">The SI address.</param>
        /// <param name="commandId">The command id.</param>
        /// <param name="operatorType">Defines the type of the operator.</param>
        /// <param name="commandParameter">The parameter for the device command.</param>
        /// <param name="aSeqNum">The sequence number.</param>
        internal CommandMessage(SIID address, byte commandId, OperatorTypeEnum operatorType, string commandParameter, SeedSequenceNumber aSeqNum)
        {
            this.address = address;
            this.commandId = commandId;
            this.operatorType = operatorType;
            this.commandParameter = commandParameter;
            this.seqNum = aSeqNum;
            // The base destination fields are filled from the address here, so routing code
            // reading DestNetGroup and DestNetNode sees the same values as DestGroup and DestNode.
            DestNetGroup = address.NetGroupNbr.Value;
            DestNetNode = address.NetNodeNbr.Value;
        }
        #endregion
    }
}
