/*
 * Turns a Datagram into bytes that Deserializer can read back. Serialize asks TypeOf for the type
 * byte, writes the seven-byte header, then writes a body chosen by the datagram's runtime class,
 * and finally checks the size before copying the bytes out. The private Write overloads lay down
 * the shared pieces (SIID, sequence number, string, admin state), so every body uses one layout
 * for them. All writing goes through the writer field, which wraps the stream field.
 */
using System;
using System.IO;
using LORLAFEN;

namespace APPCIL
{
    /// <summary>
    /// Writes a datagram in the layout DatagramSerializer describes.
    /// </summary>
    public class Serializer
    {
        /// <summary>
        /// Static and non-readonly, so one value is shared by every Serializer and can be
        /// reassigned.
        /// </summary>
        private static UInt32 MAX_BUFFER_SIZE = 2039;

        /// <summary>
        /// Filled through writer; Serialize returns a copy of its contents.
        /// </summary>
        private MemoryStream stream = new MemoryStream();
        private BinaryWriter writer;

        public Serializer()
        {
            writer = new BinaryWriter(stream);
        }

        /// <summary>
        /// A datagram of a type that does not cross the network, or one longer than the buffer,
        /// throws ArgumentException.
        /// </summary>
        public byte[] Serialize(Datagram datagram)
        {
            // TypeOf runs before anything is written, so a class it does not know throws while no
            // bytes have been written.
            writer.Write((byte)TypeOf(datagram));
            writer.Write(datagram.Source);
            writer.Write(datagram.Destination);
            // These two header bytes are what the reader turns into a LogicalNodeAddress, group
            // first.
            writer.Write(datagram.NetGroupNbr.Value);
            writer.Write(datagram.NetNodeNbr.Value);
            // NetworkConfigIDDtg matches no case here, so it carries only the header.
            switch (datagram)
            {
                case OPCControlDtg control:
                    writer.Write((byte)control.ControlValue.Value);
                    writer.Write(control.ControlValue.Parameter);
                    break;
                case OPCCommandDtg command:
                    Write(command.CommandValue.SIIDValue);
                    writer.Write(command.CommandValue.CommandID);
                    writer.Write((byte)command.CommandValue.OperatorType);
                    Write(command.CommandValue.SequenceNumber);
                    Write(command.CommandValue.Parameter);
                    break;
                case OPCItemTypeDtg itemTypes:
                    writer.Write(itemTypes.LastFragmentFlag);
                    writer.Write(itemTypes.FragmentNumber);
                    // The count goes out as a ushort ahead of the entries, so the reader knows how
                    // many to read.
                    writer.Write((ushort)itemTypes.ItemTypeList.Elements);
                    foreach (OPCItemType itemType in itemTypes.ItemTypeList)
                    {
                        writer.Write(itemType.OPCTypeValue.Value);
                        Write(itemType.TypeDescription);
                        Write(itemType.Commands);
                        Write(itemType.VDSSymbol);
                    }
                    break;
                case OPCItemDtg items:
                    writer.Write(items.LastFragmentFlag);
                    writer.Write(items.FragmentNumber);
                    writer.Write((ushort)items.ItemList.Elements);
                    foreach (OPCItem item in items.ItemList)
                    {
                        Write(item.SIIDValue);
                        writer.Write(item.OPCTypeValue.Value);
                        Write(item.Label);
                    }
                    break;
                case OPCCfgChecksumDtg checksum:
                    writer.Write(checksum.ChecksumValue.NetGroupNbr);
                    writer.Write(checksum.ChecksumValue.NetNodeNbr);
                    writer.Write(checksum.ChecksumValue.Checksum);
                    break;
                case TimeDtg time:
                    writer.Write(time.ClockMasterAvailable);
                    writer.Write(time.ManualTimeChangeDone);
                    // All time fields go out whatever the change type, so this body always has the
                    // same length; the reader chooses which fields to use.
                    writer.Write((byte)time.Data.ChangeType);
                    writer.Write(time.Data.NewTime.ToBinary());
                    writer.Write(time.Data.OldTime.ToBinary());
                    writer.Write(time.Data.NewTimeZone);
                    writer.Write(time.Data.OldTimeZone);
                    writer.Write(time.Data.NewDST);
                    break;
                case RemoteCounterDtg counters:
                    // Counters and states each get their own count, counters first, matching the
                    // reader's two loops.
                    writer.Write((ushort)counters.CounterList.Elements);
                    foreach (CounterData counter in counters.CounterList)
                    {
                        writer.Write(counter.Index);
                        writer.Write(counter.Value);
                        Write(counter.SequenceNumber);
                    }
                    writer.Write((ushort)counters.StateList.Elements);
                    foreach (StateData state in counters.StateList)
                    {
                        Write(state.SIIDValue);
                        Write(state.AdminStateValue);
                        writer.Write((byte)state.LogicalStateValue.Value);
                        Write(state.SequenceNumber);
                    }
                    break;
                case FSIItemStateDtg itemStates:
                    writer.Write((ushort)itemStates.FSIItemStateList.Elements);
                    foreach (FSIItemState itemState in itemStates.FSIItemStateList)
                    {
                        Write(itemState.SIIDValue);
                        Write(itemState.AdminStateValue);
                        writer.Write((byte)itemState.LogicalTypeValue.Value);
                        Write(itemState.SequenceNumberValue);
                        writer.Write((byte)itemState.SIStateHandlingValue.Value);
                        writer.Write((byte)itemState.ClassificationValue.Value);
                        writer.Write(itemState.TimeStamp.SecSince2000Jan01);
                    }
                    break;
            }
            // The length is measured after the whole datagram is written, header included: 2039
            // bytes pass, and 2040 throw with both numbers in the message.
            if (stream.Length > MAX_BUFFER_SIZE)
            {
                throw new ArgumentException("The datagram needs " + stream.Length + " bytes, more than " + MAX_BUFFER_SIZE + ".");
            }
            return stream.ToArray();
        }

        private static DatagramType TypeOf(Datagram datagram)
        {
            switch (datagram)
            {
                case OPCControlDtg _: return DatagramType.OPCControl;
                case OPCCommandDtg _: return DatagramType.OPCCommand;
                case OPCItemTypeDtg _: return DatagramType.OPCItemType;
                case OPCItemDtg _: return DatagramType.OPCItem;
                case OPCCfgChecksumDtg _: return DatagramType.OPCCfgChecksum;
                case TimeDtg _: return DatagramType.Time;
                case RemoteCounterDtg _: return DatagramType.RemoteCounter;
                case FSIItemStateDtg _: return DatagramType.FSIItemState;
                case NetworkConfigIDDtg _: return DatagramType.NetworkConfigID;
                default: throw new ArgumentException(datagram.GetType().Name + " does not cross the panel network.");
            }
        }

        /// <summary>
        /// Six bytes, in the order ReadSIID reads them back.
        /// </summary>
        private void Write(SIID siid)
        {
            writer.Write(siid.NetGroupNbr.Value);
            writer.Write(siid.NetNodeNbr.Value);
            writer.Write((byte)siid.SIType.Value);
            writer.Write(siid.SINumber);
            writer.Write(siid.SISubNumber);
        }

        /// <summary>
        /// Seed first, then the sequence value, the order ReadSequenceNumber reads them.
        /// </summary>
        private void Write(SeedSequenceNumber sequenceNumber)
        {
            writer.Write(sequenceNumber.GetSeedValue());
            writer.Write(sequenceNumber.GetSequenceValue());
        }

        /// <summary>
        /// BinaryWriter prefixes the UTF-8 bytes with their length, so "Door" takes five bytes. A
        /// null goes out as an empty string and comes back as "", not null.
        /// </summary>
        private void Write(string text)
        {
            writer.Write(text ?? "");
        }

        /// <summary>
        /// One bit per flag, in the order of AdminState's properties.
        /// </summary>
        private void Write(AdminState adminState)
        {
            bool[] flags =
            {
                adminState.Walktest, adminState.Bypass, adminState.AlternativeSensitivity, adminState.DayMode,
                adminState.Blocked, adminState.Monitor, adminState.Silence, adminState.Muting, adminState.Drill,
                adminState.ControlledByButton, adminState.Unknown, adminState.Arm, adminState.SensorTest,
                adminState.ArmCodeNecessary, adminState.ArmedAlarm, adminState.EnableDisplayAlarm,
                adminState.WalktestSimultaneous, adminState.LEDBlinking
            };
            // Flag i sets bit i. With only Walktest and Blocked set, bits is 1 | 16 = 17, which
            // ReadAdminState splits back the same way.
            uint bits = 0;
            for (int i = 0; i < flags.Length; i++)
            {
                if (flags[i])
                {
                    bits |= 1u << i;
                }
            }
            writer.Write(bits);
        }
    }
}
