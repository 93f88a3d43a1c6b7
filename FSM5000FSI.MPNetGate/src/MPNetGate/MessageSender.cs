/*
 * Sends device-control, command and software-version messages as urgent connectionless unicasts,
 * and keeps a retry queue for messages that fail. A send refused at once is queued in
 * MPNetMessageList. An accepted send later reports through a SendCallback, which records SUCCESS
 * or FAILED, reports transfer results for request messages, and queues failed non-version messages
 * not already queued. ProcessSending is the retry loop, resending up to 25 QUEUED or FAILED
 * messages per node on each visit. The transfer-result delegate must be set before any request
 * message completes or is retried, because it is called without a null check.
 */
using System;
using FSM5000FSI.Interfaces;
using MPNetCIL;
using APPCIL;
using FSM5000FSI.Trace;
using LORLAFEN;

namespace FSM5000FSI.MPNetGate
{
    internal class MessageSender
    {
        /// <summary>
        /// One instance per send attempt, linking the completion result back to its message and to
        /// the owning sender's queue and delegate.
        /// </summary>
        private class SendCallback : IConnectionlessSendCallback, IComparable<SendCallback>
        {
            private MessageSender msgSender;
            private MPNetMessage mpnetmsg;

            internal ConnectionlessMessage ConnlessMessage 
            { 
                get { return mpnetmsg.msg; }
            }

            internal SendCallback(MessageSender msgSender, MPNetMessage mpnetmsg)
            {   
                this.msgSender = msgSender;
                this.mpnetmsg = mpnetmsg;
            }

            #region IConnectionlessSendCallback Members
            public void OnEndSend(SendResult iResult)
            {
                // Any result other than success, including an omitted queued message, marks the
                // message as failed.
                mpnetmsg.SetStatus((iResult == SendResult.MPNET_SR_SUCCESS) ? MPNetMessageStatus.SUCCESS : MPNetMessageStatus.FAILED);
                // Only device-control messages carry the request flag: they report WAITING after
                // success and FAILED otherwise.
                if (mpnetmsg.IsRequest()) 
                {
                    msgSender.setTransferResult(mpnetmsg.msg.Destination, ((iResult == SendResult.MPNET_SR_SUCCESS) ? TransferResult.WAITING : TransferResult.FAILED));
                }
                // DISPLACED is traced at debug level like success, yet the status above has marked
                // it FAILED, so it is still queued for retry below.
                if (iResult == SendResult.MPNET_SR_SUCCESS || iResult== SendResult.MPNET_SR_DISPLACED)
                    Tracer.TraceDebug("   TR(" + mpnetmsg.msg.Destination.ToString() + ") = " + iResult.ToString());
                else
                    Tracer.TraceError("   TR(" + mpnetmsg.msg.Destination.ToString() + ") = " + iResult.ToString());

                // Version messages are never re-queued; any other failed message is added to the
                // retry queue, unless it came from the queue and is still in it.
                if (iResult != SendResult.MPNET_SR_SUCCESS && mpnetmsg.msg.Port != VersionData.SWVersionPort
                    && msgSender.MPNetMessageList.GetMessageCount(mpnetmsg.msg.Destination, msg => msg == mpnetmsg) == 0)
                {
                    // The filter compares by reference, so a message already in its node is not
                    // added twice. For example, a retried message that fails again keeps its
                    // single slot, now with status FAILED.
                    msgSender.MPNetMessageList.Add(mpnetmsg);
                    Tracer.TraceDebug("Add message pna=" + mpnetmsg.msg.Destination.ToString() + "");
                }
            }
            #endregion

            /// <summary>
            /// Returns 0 only when other is this same instance and 1 otherwise, so it tells
            /// instances apart but gives no ordering.
            /// </summary>
            public int CompareTo(SendCallback other)
            {
                return (this != other) ? 1 : 0;
            }
        }

        private MPNetCIL.INetCommunication netCommunication;

        /// <summary>
        /// The same queue is reached from callbacks through the MPNetMessageList property and from
        /// ProcessSending.
        /// </summary>
        private MPNetMessageList mpnetmsglist;
        /// <summary>
        /// Write-only; the delegate stays null until set.
        /// </summary>
        public SetTransferResultFunction SetTransferResultFunction 
        {
            set { this.setTransferResult = value; }
        }
            
        internal MPNetMessageList MPNetMessageList {
            get { return mpnetmsglist; }
        }
        /// <summary>
        /// Group and node fill each datagram's logical node address, and pna is the source address
        /// of every outgoing message.
        /// </summary>
        private byte mpnetGroup;
        private byte mpnetNode;
        private byte pna;

        /// <summary>
        /// Caps how many messages one node may send in a single ProcessSending visit, so one busy
        /// destination cannot hold up the others.
        /// </summary>
        internal const uint NUMBER_MESSAGE_TOSEND_PER_NODE = 25;

        private SetTransferResultFunction setTransferResult;

        /// <summary>
        /// Sent unchanged as the payload of every software-version message.
        /// </summary>
        private byte[] versionData;

        internal MessageSender(MPNetCIL.INetCommunication communicationInterface, byte SourceNetGroup, byte SourceNetNode, byte sourcePNA, byte[] versionData)
        {
            this.netCommunication = communicationInterface;
            this.mpnetGroup = SourceNetGroup;
            this.mpnetNode = SourceNetNode;
            this.pna = sourcePNA;
            mpnetmsglist = new MPNetMessageList();
            this.versionData = versionData;
        }

        /// <summary>
        /// Dispatches by runtime type. Any other message type is not sent, yet SUCCESS is still
        /// returned.
        /// </summary>
        internal IntResult SendMessage(DeviceMessage devmsg)
        {
            IntResult result = global::FSM5000FSI.Interfaces.IntResult.SUCCESS;
            if (devmsg is SWVersionInfoMessage)
            {
                result = this.SendSWCompatibilityList(devmsg.DestPNA);
            }
            else if (devmsg is DeviceControlMessage)
            {
                result = this.SendDeviceControlMessage((DeviceControlMessage)devmsg);
            }
            else if (devmsg is CommandMessage)
            {
                result = this.SendCommandMessage((CommandMessage)devmsg);
            }
            return result;
        }

        private IntResult SendDeviceControlMessage(DeviceControlMessage devControlMessage)
        {
            OPCControlDtg controldtg = new OPCControlDtg();
            Tracer.TraceDebug("SEND  pna=" + devControlMessage.DestPNA.ToString() + " svc=" + devControlMessage.Port.ToString() + " ctl=" + devControlMessage.DevControlCode.ToString() + " arg=" + devControlMessage.ControlArg.ToString() + " ...");
            // The message's port serves as both the source and the destination service of the
            // datagram.
            controldtg.Source = devControlMessage.Port;
            controldtg.LogicalNodeAddress = new global::APPCIL.LogicalNodeAddress(mpnetGroup, mpnetNode);
            controldtg.Destination = devControlMessage.Port;

            OPCControl control = new OPCControl(devControlMessage.DevControlCode, devControlMessage.ControlArg);
            controldtg.AddOPCControl(control);

            byte[] data = DatagramSerializer.Serialize(controldtg);
            ConnectionlessMessage msg =
                     new ConnectionlessMessage(devControlMessage.DestPNA, TransmissionType.MPNET_TT_UNICAST, pna, devControlMessage.Port, Priority.MPNET_PRIO_URGENT, DataType.MPNET_DT_TOBECOPIED, data);
            // The request flag makes this message report transfer results through the delegate.
            MPNetMessage mpmsg = new MPNetMessage(msg, MPNetMessageStatus.QUEUED, MPNetMessage.FFlag.REQUEST_MESSAGE);
            SendCallback sendcallback = new SendCallback(this, mpmsg);

            SendResult sr = (SendResult)netCommunication.SendConnectionless(msg, sendcallback);
            Tracer.TraceDebug("Send device control pna=" + devControlMessage.DestPNA.ToString() + "  sr=" + sr.ToString());
            // A send refused at once is queued as QUEUED for ProcessSending. An accepted send is
            // queued only if its callback reports failure.
            if (sr != SendResult.MPNET_SR_SUCCESS)
            {
                mpnetmsglist.Add(mpmsg);
                Tracer.TraceDebug("Add device control pna=" + devControlMessage.DestPNA.ToString() + "");
            }
            // The caller gets SUCCESS even when the send was refused and queued.
            return global::FSM5000FSI.Interfaces.IntResult.SUCCESS;
        }



        public IntResult SendCommandMessage(CommandMessage commandMessage)
        {
            OPCCommandDtg commanddtg = new OPCCommandDtg();
            ConnectionlessMessage msg;
            MPNetMessage mpmsg;

            // The seed and sequence values are used only in the trace line.
            SeedSequenceNumber seedNbr = commandMessage.SeedSequenceNumber;
        
            Tracer.TraceDebug("SEND  pna=" + commandMessage.DestPNA.ToString() + ", svc=" + commandMessage.Port.ToString() + ", cmd=" + commandMessage.Command.CommandID.ToString() + ", adr=" + commandMessage.Command.SIIDValue?.ToString() + ", opr=" + commandMessage.OperatorType.ToString() + ", seedSeqNbr=" + seedNbr.GetSeedValue().ToString() + ":" + seedNbr.GetSequenceValue().ToString());
            commanddtg.Source = commandMessage.Port;
            commanddtg.LogicalNodeAddress = new global::APPCIL.LogicalNodeAddress(mpnetGroup, mpnetNode);
            commanddtg.Destination = commandMessage.Port;
            commanddtg.CommandValue = commandMessage.Command;
            byte[] data = DatagramSerializer.Serialize(commanddtg);
            msg = new
                ConnectionlessMessage(commandMessage.DestPNA, TransmissionType.MPNET_TT_UNICAST, pna, commandMessage.Port, Priority.MPNET_PRIO_URGENT, DataType.MPNET_DT_TOBECOPIED, data);
            // The other-message flag means commands report no transfer result.
            mpmsg = new MPNetMessage(msg, MPNetMessageStatus.QUEUED, MPNetMessage.FFlag.OTHER_MESSAGE);
            SendCallback callback = new SendCallback(this, mpmsg);

            SendResult sr = (SendResult)netCommunication.SendConnectionless(msg, callback);
            Tracer.TraceDebug("Send command pna=" + commandMessage.DestPNA.ToString() + "  sr=" + sr.ToString());
            if (sr != SendResult.MPNET_SR_SUCCESS)
            {
                mpnetmsglist.Add(mpmsg);
                Tracer.TraceDebug("Add command pna=" + commandMessage.DestPNA.ToString() + "");
            }
            return global::FSM5000FSI.Interfaces.IntResult.SUCCESS;
        }

        /// <summary>
        /// A refused version send is not queued, and its callback skips re-queueing on this port,
        /// so each call sends the version data at most once.
        /// </summary>
        private IntResult SendSWCompatibilityList(byte destPNA)
        {
            ConnectionlessMessage msg = new
                ConnectionlessMessage(destPNA, TransmissionType.MPNET_TT_UNICAST, this.pna,
                VersionData.SWVersionPort, Priority.MPNET_PRIO_URGENT, DataType.MPNET_DT_TOBECOPIED, versionData);
            MPNetMessage mpmsg = new MPNetMessage(msg, MPNetMessageStatus.QUEUED, MPNetMessage.FFlag.OTHER_MESSAGE);
            SendCallback sendcallback = new SendCallback(this, mpmsg);

            SendResult sr = (SendResult)netCommunication.SendConnectionless(msg, sendcallback);
            Tracer.TraceDebug("Send SWV pna=" + destPNA.ToString() + "  sr=" + sr.ToString());
            return IntResult.SUCCESS;
        }

        /// <summary>
        /// Each call makes one round over every node with messages, lowest PNA first. With the
        /// cursor at the end, it rewinds and selects the first non-empty node; on an empty queue
        /// that leaves the cursor at 0 and the loop does not run.
        /// </summary>
        internal void ProcessSending()
        {
            if (mpnetmsglist.IsEndOfNodeList())
            {
                mpnetmsglist.Reset();
                mpnetmsglist.MoveToNextNode();
            }
            while (!mpnetmsglist.IsEndOfNodeList())
            {
                // Per-node budget. For example, a node with 30 sendable messages sends 25 now and
                // the other 5 on a later call, because its fetch position is kept.
                uint nbr_msgtosend = NUMBER_MESSAGE_TOSEND_PER_NODE;
                while (nbr_msgtosend > 0)
                {
                    MPNetMessage nextmsg = mpnetmsglist.FetchNextMessageFromNode();
                    // Null ends this node's turn: its pass is over (and rewound), or nothing
                    // sendable remains.
                    if (nextmsg == null)
                        break;

                    // Only QUEUED or FAILED messages are sent and count against the budget.
                    if (nextmsg.HasStatus(MPNetMessageStatus.QUEUED) || nextmsg.HasStatus(MPNetMessageStatus.FAILED))
                    {
                        SendCallback sendcallback = new SendCallback(this, nextmsg);
                        SendResult sr = (SendResult)this.netCommunication.SendConnectionless(nextmsg.msg, sendcallback);
                        // TRANSFERRING keeps the node from handing the message out again. Its
                        // callback later sets SUCCESS, which the node removes on its next pass, or
                        // FAILED, which makes it eligible again.
                        nextmsg.SetStatus((sr == SendResult.MPNET_SR_SUCCESS) ? MPNetMessageStatus.TRANSFERRING : MPNetMessageStatus.FAILED);
                        if (nextmsg.IsRequest())
                        {
                            // Request messages report TRANSFERRING or FAILED here, then WAITING or
                            // FAILED from their callback.
                            setTransferResult(nextmsg.msg.Destination, ((sr == SendResult.MPNET_SR_SUCCESS) ? TransferResult.TRANSFERRING : TransferResult.FAILED));
                        }
                        Tracer.TraceDebug("   SR(" + nextmsg.msg.Destination.ToString() + ") = " + sr.ToString());

                        --nbr_msgtosend;
                    }
                }
                // Moves on once the budget is spent or the node is done. After the last node the
                // cursor returns to 0, which ends the loop.
                mpnetmsglist.MoveToNextNode();
            }
        }
    }
}
