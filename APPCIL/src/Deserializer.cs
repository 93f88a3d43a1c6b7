/*
 * Rebuilds a Datagram object from a byte array. Deserialize reads a fixed seven-byte header, then
 * ReadBody picks the body layout from the first byte and fills a datagram of the matching class,
 * and only then are the header values set on it. The helpers ReadSIID, ReadSequenceNumber,
 * ReadAdminState and ReadTime all read from the reader field that Deserialize sets for each call,
 * so they only work in the middle of such a call. Running out of bytes anywhere ends the call with
 * null instead of an exception.
 */
using System;
using System.IO;
using LORLAFEN;

namespace APPCIL
{
    /// <summary>
    /// Reads a datagram written in the layout DatagramSerializer describes.
    /// </summary>
    public class Deserializer
    {
        /// <summary>
        /// Replaced on every Deserialize call. ReadBody and the helpers all advance this same
        /// reader, so the order of their reads is the byte order of the datagram.
        /// </summary>
        private BinaryReader reader;

        public Deserializer() { }

        /// <summary>
        /// Null for an unknown datagram type or data that ends too early.
        /// </summary>
        public Datagram Deserialize(byte[] data)
        {
            reader = new BinaryReader(new MemoryStream(data));
            try
            {
                // The header is a type byte, source and destination as little-endian ushorts, then
                // two more bytes, seven in all. A five-byte array gets past destination, then the
                // next ReadByte throws and the call returns null.
                DatagramType type = (DatagramType)reader.ReadByte();
                ushort source = reader.ReadUInt16();
                ushort destination = reader.ReadUInt16();
                // The two ReadByte calls run left to right, so the first byte becomes the first
                // constructor argument, the one the writer puts down as the group number.
                LogicalNodeAddress address = new LogicalNodeAddress(reader.ReadByte(), reader.ReadByte());
                // The body is read before the header fields are set, so an unknown type gives null
                // and no header fields are assigned.
                Datagram datagram = ReadBody(type);
                if (datagram != null)
                {
                    datagram.Source = source;
                    datagram.Destination = destination;
                    datagram.LogicalNodeAddress = address;
                }
                return datagram;
            }
            catch (EndOfStreamException)
            {
                return null;
            }
        }

        /// <summary>
        /// Every branch must read exactly the fields Serializer writes for that type, in the same
        /// order, or every later read is out of step. Any type not listed gives null.
        /// </summary>
        private Datagram ReadBody(DatagramType type)
        {
            switch (type)
            {
                case DatagramType.OPCControl:
                    OPCControlDtg control = new OPCControlDtg();
                    control.AddOPCControl(new OPCControl((OPCServerControlEnum)reader.ReadByte(), reader.ReadUInt32()));
                    return control;
                case DatagramType.OPCCommand:
                    OPCCommandDtg command = new OPCCommandDtg();
                    // Arguments are evaluated left to right, so the constructor order is also the
                    // read order: SIID, command ID, operator, sequence number, parameter.
                    command.CommandValue = new OPCCommand(ReadSIID(), reader.ReadByte(), (OperatorTypeEnum)reader.ReadByte(), ReadSequenceNumber(), reader.ReadString());
                    return command;
                case DatagramType.OPCItemType:
                    OPCItemTypeDtg itemTypes = new OPCItemTypeDtg();
                    itemTypes.LastFragmentFlag = reader.ReadBoolean();
                    itemTypes.FragmentNumber = reader.ReadByte();
                    // The ushort count is read once and counted down; a count of zero leaves the
                    // list empty.
                    for (int count = reader.ReadUInt16(); count > 0; count--)
                    {
                        itemTypes.AddOPCItemType(new OPCItemType(new OPCType(reader.ReadByte()), reader.ReadString(), reader.ReadString(), reader.ReadString()));
                    }
                    return itemTypes;
                case DatagramType.OPCItem:
                    OPCItemDtg items = new OPCItemDtg();
                    items.LastFragmentFlag = reader.ReadBoolean();
                    items.FragmentNumber = reader.ReadByte();
                    for (int count = reader.ReadUInt16(); count > 0; count--)
                    {
                        OPCItem item = new OPCItem(ReadSIID(), new OPCType(reader.ReadByte()));
                        item.Label = reader.ReadString();
                        items.AddOPCItem(item);
                    }
                    return items;
                case DatagramType.OPCCfgChecksum:
                    OPCCfgChecksumDtg checksum = new OPCCfgChecksumDtg();
                    checksum.ChecksumValue = new OPCCfgChecksum(reader.ReadByte(), reader.ReadByte(), reader.ReadUInt32());
                    return checksum;
                case DatagramType.Time:
                    return ReadTime();
                case DatagramType.RemoteCounter:
                    RemoteCounterDtg counters = new RemoteCounterDtg();
                    // Two lists follow each other, each with its own ushort count: all counters
                    // first, then all states.
                    for (int count = reader.ReadUInt16(); count > 0; count--)
                    {
                        counters.AddCounter(new CounterData(reader.ReadUInt32(), reader.ReadUInt32(), ReadSequenceNumber()));
                    }
                    for (int count = reader.ReadUInt16(); count > 0; count--)
                    {
                        // These are read into locals first because StateData takes the admin state
                        // before the SIID, and reading inline in the argument list would pull them
                        // off the stream in the wrong order.
                        SIID siid = ReadSIID();
                        AdminState adminState = ReadAdminState();
                        LogicalType logicalType = new LogicalType((MP_LogicalTypeEnum)reader.ReadByte());
                        counters.AddState(new StateData(adminState, logicalType, siid, ReadSequenceNumber()));
                    }
                    return counters;
                case DatagramType.FSIItemState:
                    FSIItemStateDtg itemStates = new FSIItemStateDtg();
                    for (int count = reader.ReadUInt16(); count > 0; count--)
                    {
                        FSIItemState itemState = new FSIItemState();
                        itemState.SIIDValue = ReadSIID();
                        itemState.AdminStateValue = ReadAdminState();
                        itemState.LogicalTypeValue = new LogicalType((MP_LogicalTypeEnum)reader.ReadByte());
                        itemState.SequenceNumberValue = ReadSequenceNumber();
                        itemState.SIStateHandlingValue = new SIStateHandling((SIStateHandlingEnum)reader.ReadByte());
                        itemState.ClassificationValue = new Classification((ClassificationEnum)reader.ReadByte());
                        // Seconds as a uint, the same value the writer takes from
                        // SecSince2000Jan01.
                        itemState.TimeStamp = new TimeStamp(reader.ReadUInt32());
                        itemStates.FSIItemStateList.AddData(itemState);
                    }
                    return itemStates;
                case DatagramType.NetworkConfigID:
                    // This type has no body; only the header is carried.
                    return new NetworkConfigIDDtg();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Each change type is rebuilt through the constructor that fills its fields.
        /// </summary>
        private TimeDtg ReadTime()
        {
            TimeDtg time = new TimeDtg();
            time.ClockMasterAvailable = reader.ReadBoolean();
            time.ManualTimeChangeDone = reader.ReadBoolean();
            // Every time field is read whatever the change type, since the writer always writes
            // them all; skipping the unused ones would leave later reads out of step. FromBinary
            // restores the Kind along with the ticks that ToBinary stored.
            TimeChangeType changeType = (TimeChangeType)reader.ReadByte();
            DateTime newTime = DateTime.FromBinary(reader.ReadInt64());
            DateTime oldTime = DateTime.FromBinary(reader.ReadInt64());
            int newTimeZone = reader.ReadInt32();
            int oldTimeZone = reader.ReadInt32();
            bool newDST = reader.ReadBoolean();
            switch (changeType)
            {
                case TimeChangeType.TCT_NO_TYPE:
                    time.Data = new TimeChange();
                    break;
                case TimeChangeType.TCT_TIMEZONE_CHANGE:
                    time.Data = new TimeChange(newTimeZone, oldTimeZone);
                    break;
                case TimeChangeType.TCT_DST_CHANGE:
                    time.Data = new TimeChange(newDST);
                    break;
                // Any other type keeps the time pair and stores the read type on the result
                // explicitly.
                default:
                    time.Data = new TimeChange(newTime, oldTime);
                    time.Data.ChangeType = changeType;
                    break;
            }
            return time;
        }

        /// <summary>
        /// Six bytes: group, node, SI type, a ushort number and a sub number, the order
        /// Serializer.Write(SIID) uses.
        /// </summary>
        private SIID ReadSIID()
        {
            return new SIID(new NetGroupNbr(reader.ReadByte()), new NetNodeNbr(reader.ReadByte()),
                new SIType((MP_SITypeEnum)reader.ReadByte()), reader.ReadUInt16(), reader.ReadByte());
        }

        /// <summary>
        /// Nine bytes: a seed byte, then a ulong sequence value.
        /// </summary>
        private SeedSequenceNumber ReadSequenceNumber()
        {
            return SeedSequenceNumber.Create(reader.ReadByte(), reader.ReadUInt64());
        }

        private AdminState ReadAdminState()
        {
            // Bit i holds flag i of the writer's list. For bits 0x11, only Walktest (bit 0) and
            // Blocked (bit 4) come out true; bits 18 and up are ignored.
            uint bits = reader.ReadUInt32();
            AdminState adminState = new AdminState();
            adminState.Walktest = (bits & (1u << 0)) != 0;
            adminState.Bypass = (bits & (1u << 1)) != 0;
            adminState.AlternativeSensitivity = (bits & (1u << 2)) != 0;
            adminState.DayMode = (bits & (1u << 3)) != 0;
            adminState.Blocked = (bits & (1u << 4)) != 0;
            adminState.Monitor = (bits & (1u << 5)) != 0;
            adminState.Silence = (bits & (1u << 6)) != 0;
            adminState.Muting = (bits & (1u << 7)) != 0;
            adminState.Drill = (bits & (1u << 8)) != 0;
            adminState.ControlledByButton = (bits & (1u << 9)) != 0;
            adminState.Unknown = (bits & (1u << 10)) != 0;
            adminState.Arm = (bits & (1u << 11)) != 0;
            adminState.SensorTest = (bits & (1u << 12)) != 0;
            adminState.ArmCodeNecessary = (bits & (1u << 13)) != 0;
            adminState.ArmedAlarm = (bits & (1u << 14)) != 0;
            adminState.EnableDisplayAlarm = (bits & (1u << 15)) != 0;
            adminState.WalktestSimultaneous = (bits & (1u << 16)) != 0;
            adminState.LEDBlinking = (bits & (1u << 17)) != 0;
            return adminState;
        }
    }
}
