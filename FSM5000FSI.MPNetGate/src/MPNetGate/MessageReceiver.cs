/*
 * Handles each incoming connectionless message. Messages on the software-version port are checked
 * against the version manager. All others are deserialized into a datagram and mapped by datagram
 * type to a DeviceMessage for the backend. Net-time datagrams of the two network change types also
 * push the new time through the time delegate. Each message that is built gets the sender's PNA
 * and, when it came from a datagram, the datagram's net group and node, before it is passed on. A
 * single trace line sums up what arrived.
 */
using System;
using FSM5000FSI.Config;
using FSM5000FSI.Interfaces;
using FSM5000FSI.Trace;
using MPNetCIL;
using APPCIL;
using FSM5000FSI.MPNetGate.ConverterExtensions;
using APPCIL.TELRELOR;

namespace FSM5000FSI.MPNetGate
{
    internal class MessageReceiver : IReceiveListener
    {
        /// <summary>
        /// Receives the new network time from qualifying time datagrams, before the NetTimeMessage
        /// is built.
        /// </summary>
        private PassMPNetTimeFunction passMPNetTime;
        private PassMessageFunction passMessage;
        VersionInfoMessage swVersionManager;

        internal MessageReceiver(VersionInfoMessage swVersionManager, PassMessageFunction passMessage, PassMPNetTimeFunction passMPNetTime)
        {
            this.swVersionManager = swVersionManager;
            this.passMessage = passMessage;
            this.passMPNetTime = passMPNetTime;
        }

        /// <summary>
        /// Exceptions from processing are caught and traced, and true is returned whatever the
        /// outcome.
        /// </summary>
        public bool OnReceive(ConnectionlessMessage iMessage)
        {
            try 
            {
                this.ProcessReceivedMessage(iMessage);
            }
            catch
            {
                Tracer.TraceError("Exeption while receiving message occured.");
            }
            return true;
        }

        private void ProcessReceivedMessage(ConnectionlessMessage iMessage)
        {
            // Both stay null when a branch builds nothing; dtg also stays null on the version
            // port.
            DeviceMessage message = null;
            Datagram dtg = null;
            // Trace prefix in the form (source -> destination @ port), extended by each branch.
            string tracestr = "(" + iMessage.Source.ToString() + " -> " + iMessage.Destination.ToString() + " @ " + iMessage.Port.ToString() + ") ";
            if (iMessage.Port == VersionData.SWVersionPort)
            {
                // The compatibility decision is made by the version manager from the raw payload
                // bytes.
                bool compatible = swVersionManager.IsCompatible(iMessage.Data);
                tracestr += String.Format("Software version info message received (compatible={0}).", compatible);
                message = new SWVersionInfoMessage(iMessage.Source, compatible);
            }
            else
            {
                dtg = DatagramSerializer.Deserialize(iMessage.Data);
                if (dtg is RemoteCounterDtg)
                {
                    tracestr += "Remote Counter datagram received.";
                    message = new ItemStateMessage(dtg as RemoteCounterDtg);
                }
                else if (dtg is TimeDtg)
                {
                    TimeDtg timeDtg = dtg as TimeDtg;
                    // Only these two change types forward the time and create a message; other
                    // time changes are traced and dropped.
                    if (timeDtg.Data.ChangeType == global::APPCIL.TimeChangeType.TCT_TIME_CHANGE_INFO_NET || timeDtg.Data.ChangeType == global::APPCIL.TimeChangeType.TCT_NET_TIME_CHANGE)
                    {
                        this.passMPNetTime(timeDtg.Data.NewTime);
                        tracestr += "Net-Time datagram received and forwarded";
                        message = new NetTimeMessage(timeDtg);
                    }
                    else 
                    {
                        tracestr += "Net-Time datagram received.";
                    }
                }
                else if (dtg is global::APPCIL.OPCControlDtg)
                {
                    OPCControlDtg controlDtg = dtg as global::APPCIL.OPCControlDtg;
                    tracestr = tracestr + "CTL(" + controlDtg.ControlValue.Value.ToString() + " - " + controlDtg.ControlValue.Parameter.ToString() + ")";
                    // The local destination address, not the sender, becomes the device address,
                    // and the control parameter is narrowed to a byte.
                    message = new DeviceControlMessage(iMessage.Destination, controlDtg.ControlValue.Value, (byte)controlDtg.ControlValue.Parameter);
                }
                else if (dtg is OPCItemTypeDtg)
                {
                    tracestr += "Item Types datagram received.";
                    message = new ItemTypeMessage(dtg as OPCItemTypeDtg);
                }
                else if (dtg is OPCItemDtg)
                {
                    tracestr += "Items datagram received.";
                    message = new ItemListMessage(dtg as OPCItemDtg);
                }
                else if (dtg is OPCCfgChecksumDtg)
                {
                    tracestr += "Checksum datagram received.";
                    message = new ConfigChecksumMessage(dtg as OPCCfgChecksumDtg);
                }
                else if (dtg is NetworkConfigIDDtg && iMessage.Port == (byte)MPNetPort.CFG)
                {
                    tracestr += "Config-ID datagram from configuration handler received. **IGNORED**";
                    // A null trace string suppresses the debug trace entirely, so the text just
                    // built is never logged.
                    tracestr = null;
                }
                else if (dtg is FSIItemStateDtg)
                {
                    tracestr += "FSIItemStateDtg received";
                    message = new ItemStateMessage(dtg as FSIItemStateDtg);
                }
                else
                {
                    // Reached for a null result from the deserializer or an unhandled datagram
                    // type; only the first 4 payload bytes are traced.
                    tracestr += "Datagram is unknown/null. The first bytes were " + iMessage.Data.ToStringFirstNBytes(4);
                }
            }
            if (message != null)
            {
                // Version-port messages have no datagram, so their net group and node are left as
                // they were built.
                if (dtg != null)
                {
                    message.SourceNetGroup = dtg.NetGroupNbr.Value;
                    message.SourceNetNode = dtg.NetNodeNbr.Value;
                }
                message.SourcePNA = iMessage.Source;
                // The message is handed on only after its source fields are filled in.
                this.passMessage.Invoke(message);
            }
            if (tracestr != null)
                Tracer.TraceDebug(tracestr);
        }
    }
}
