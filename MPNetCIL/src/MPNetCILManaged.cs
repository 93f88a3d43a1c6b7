/*
 * Gives callers the network library control and the plain holders that cross its interface: a
 * connectionless message, a node's state change and a line's state change. Each holder takes all
 * its values in the constructor and offers them only through getters, so a report keeps the values
 * it was built with. Only the message's data array stays shared with whoever supplied it.
 */
using System;
using System.Runtime.InteropServices;
using MPNETAPI;

namespace MPNetCIL
{
    /// <summary>
    /// Creates the network library control, which runs over the stand-in network in stubs/MPNet.
    /// </summary>
    public static class MPNetCIL
    {
        /// <summary>
        /// Each call builds a separate control with its own settings, configuration and network
        /// object, so two calls give two independent nodes; keep and reuse the returned instance.
        /// </summary>
        public static IMPNetLibControl CreateNetLibControl()
        {
            return new MPNetLibControl();
        }
    }
    /// <summary>
    /// Managed copy of a connectionless message. It can be built from a received message or from
    /// individual values.
    /// </summary>
    public class ConnectionlessMessage
    {
        private byte mDestination;
        private TransmissionType mTransmissionType;
        private byte mSource;
        private byte mPort;
        private Priority mPriority;
        private DataType mDataType;
        /// <summary>
        /// Kept as the same array the caller or the received message supplied, not copied, so later
        /// changes to that array show through Data; null is accepted unchecked.
        /// </summary>
        private byte[] mpData;
        /// <summary>
        /// Copies a message received by the stand-in network; the type fields travel as numbers.
        /// </summary>
        internal ConnectionlessMessage(MPNETAPI.ConnectionlessMessageC iMessage)
            : this(iMessage.Destination, (TransmissionType)iMessage.TransmissionType, iMessage.Source, iMessage.Port, (Priority)iMessage.Priority, (DataType)iMessage.DataType, iMessage.Data)
        {
        }
        public ConnectionlessMessage(byte iDestination, TransmissionType iTransmissionType, byte iSource, byte iPort, Priority iPriority, DataType iDataType, byte[] ipData)
        {
            mDestination = iDestination;
            mTransmissionType = iTransmissionType;
            mSource = iSource;
            mPort = iPort;
            mPriority = iPriority;
            mDataType = iDataType;
            mpData = ipData;
        }
        public byte Destination
        {
            get
            {
                return mDestination;
            }
        }
        /// <summary>
        /// For a received message this is the byte from the datagram cast to the enum; a byte that
        /// matches no named member still comes through as that number.
        /// </summary>
        public TransmissionType TransmissionTypeValue
        {
            get
            {
                return mTransmissionType;
            }
        }
        public byte Source
        {
            get
            {
                return mSource;
            }
        }
        public byte Port
        {
            get
            {
                return mPort;
            }
        }
        public Priority PriorityValue
        {
            get
            {
                return mPriority;
            }
        }
        public DataType DataTypeValue
        {
            get
            {
                return mDataType;
            }
        }
        public byte[] Data
        {
            get
            {
                return mpData;
            }
        }
    }
    /// <summary>
    /// When a listener joins node supervision, it gets one of these for each node already heard,
    /// with StateOld NSV_STATE_UNDEFINED. Such a report means first seen in StateNew, not an
    /// observed transition.
    /// </summary>
    public class NSVChangedStateReport
    {
        private byte mPNA;
        private NSVNodeState mStateOld;
        private NSVNodeState mStateNew;
        public NSVChangedStateReport(byte PNA, NSVNodeState stateOld, NSVNodeState stateNew)
        {
            mPNA = PNA;
            mStateOld = stateOld;
            mStateNew = stateNew;
        }
        public byte PNA
        {
            get
            {
                return mPNA;
            }
        }
        public NSVNodeState StateOld
        {
            get
            {
                return mStateOld;
            }
        }
        public NSVNodeState StateNew
        {
            get
            {
                return mStateNew;
            }
        }
    }
    /// <summary>
    /// The library control's line supervision never builds or sends these, since it reports every
    /// line as undefined.
    /// </summary>
    public class LSVChangedStateReport
    {
        private byte mLine;
        private LSVState mStateOld;
        private LSVState mStateNew;
        public LSVChangedStateReport(byte line, LSVState stateOld, LSVState stateNew)
        {
            mLine = line;
            mStateOld = stateOld;
            mStateNew = stateNew;
        }
        public byte Line
        {
            get
            {
                return mLine;
            }
        }
        public LSVState StateOld
        {
            get
            {
                return mStateOld;
            }
        }
        public LSVState StateNew
        {
            get
            {
                return mStateNew;
            }
        }
    }
}
