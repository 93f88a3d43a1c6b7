/*
 * Receives panel messages and API commands, queues them, and drives each panel through a state
 * machine on a single worker thread. Producers push messages through PassMessageFunction or
 * ReceiveCommand; ProcessDeviceMessages takes them one at a time, finds or creates the status
 * record for the source PNA, checks whether the message answers the request outstanding for that
 * panel, turns it into a PCEvent and hands it to the FAPanelCommunication instance. The explicit
 * Activity methods read and write the shared devcomstatus field, which the worker sets for each
 * message before it calls the state machine, so they act on the panel the current message came
 * from. Requests sent through SendMessageRequest are remembered per panel and resent by timer_tick
 * when their timeout runs out. Initialize must run before commands, transfer results or timer
 * ticks arrive, because it creates the status map they lock on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using FSM5000FSI.Backend.APIConverterExtensionMethods;
using FSM5000FSI.Backend.SeedSequenceNumberExtensionMethods;
using FSM5000FSI.Interfaces;
using FSM5000FSIAPI.Version4;

namespace FSM5000FSI.Backend
{
    /// <summary>
    /// Main class of the FSM5000FSI backend
    /// </summary>
    public class DeviceMessageHandler: Activity
    {
        /// <summary>
        /// Messages waiting for the worker thread. ReceiveCommand, ProcessItems, Shutdown and
        /// callers of PassMessageFunction (the Licence object included) add to it; only
        /// ProcessDeviceMessages removes from it.
        /// </summary>
        private DeviceMessageQueue devmsgQueue;
        private Licence licence;
        internal Licence Licence { get { return licence; } }

        private FSM5000FSI.Repository.IRepository repository;
        private IItemTransfer itTransfer;
        private SendMessageFunction sendMessage;

        private Thread devmsgProcessor;
        /// <summary>
        /// Volatile so the worker thread sees the flag that Shutdown sets from another thread on
        /// its next loop check.
        /// </summary>
        private volatile bool devMsgProcessorStop;
        private FAPanelCommunication fapc;
        /// <summary>
        /// Status records keyed by source PNA, created in Initialize. The worker, the
        /// ReceiveCommand and SetTransferResult callers and timer_tick all use it, and they take
        /// the lock on the dictionary itself.
        /// </summary>
        private Dictionary<byte, DeviceCommunicationStatus> mapDeviceCommunicationStatus;
        /// <summary>
        /// Status of the panel whose message the worker is processing right now; the Activity
        /// methods rely on it being set before the state machine runs.
        /// </summary>
        private DeviceCommunicationStatus devcomstatus;
        /// <summary>
        /// Highest fragment number the counter may reach before it wraps back to 1.
        /// </summary>
        private const int MAX_SEGMENT_COUNT = 127;

        /// <summary>
        /// cfgbeg, syncbeg and syncend only feed the timing trace in EndSynchronization; cfgerr
        /// records a fragment mismatch during configuration.
        /// </summary>
        private DateTime cfgbeg;
        private bool cfgerr;
        private DateTime syncbeg;
        private DateTime syncend;

        /// <summary>
        /// Each read yields a new delegate bound to the queue's Add, so the queue must already
        /// exist when it is read.
        /// </summary>
        public PassMessageFunction PassMessageFunction { get { return devmsgQueue.Add; } }


        /// <summary>
        /// Creates a FSM5000FSI.Backend instance
        /// </summary>
        public DeviceMessageHandler(
            FSM5000FSI.Repository.IRepository panelRepository,
            IItemTransfer itemTransfer
            )
        {
            // Must come before the Licence construction below, because PassMessageFunction reads
            // devmsgQueue.
            devmsgQueue = new DeviceMessageQueue();
            devMsgProcessorStop = false;
            this.fapc = new FAPanelCommunication(this);
            this.repository = panelRepository;
            this.itTransfer = itemTransfer;
            this.licence = new Licence(PassMessageFunction);
        }

        #region IBackend methods

        public IntResult Initialize()
        {       
            this.devMsgProcessorStop = false;
            this.devmsgProcessor = new Thread(new ThreadStart(this.ProcessDeviceMessages));
            // Created before the thread starts, so the worker never sees a null map; calling
            // Initialize again replaces both the thread and the map.
            this.mapDeviceCommunicationStatus = new Dictionary<byte, DeviceCommunicationStatus>();
            try
            {
                this.devmsgProcessor.Start();
            }
            catch (System.Threading.ThreadStateException tex)
            {
                // A failed start is only traced, and the method still returns SUCCESS.
                FSM5000FSI.Trace.Tracer.TraceError(tex.Message);
            }
            // The licence item is passed on before the licence is started.
            Item[] items = { Licence.Item };
            this.itTransfer.PassItem(items);
            this.licence.Start();
            return IntResult.SUCCESS; // ok
        }


        public void Shutdown()
        {
            // The flag alone does not wake a worker waiting on an empty queue, so a dummy message
            // is queued as well; it maps to PCE_NULL and never reaches the state machine.
            this.devMsgProcessorStop = true;
            FSM5000FSI.Interfaces.DummyMessage dummy = new FSM5000FSI.Interfaces.DummyMessage();
            this.devmsgQueue.Add(dummy);
            // Waits up to 10000 ms for the worker to leave its loop and aborts the thread only if
            // it is still running.
            if (!this.devmsgProcessor.Join(10000)) // wait max 10 seconds
            {
                this.devmsgProcessor.Abort();
            }
            Trace.Tracer.TraceInfo("Shutdown: Backend thread terminated by shutdown request");
        }


        /// <summary>
        /// Links the Backend instance with the panel network
        /// </summary>
        public IntResult LinkToMPNet(SendMessageFunction sendMsg)
        {
            IntResult result = IntResult.FAILED; // fail
            // A null function is rejected and leaves any earlier send function in place.
            if (sendMsg != null)
            {
                this.sendMessage = sendMsg;
                result = IntResult.SUCCESS; // ok
            }
            return result;
        }


        /// <summary>
        /// Turns an API command into a CommandMessage and queues it for the worker; every failure
        /// along the way is traced and the command is dropped.
        /// </summary>
        public void ReceiveCommand(PanelCommand panelCommand)
        {
            APPCIL.SIID siid = panelCommand.SIID.ToAPPCIL();
            ItemTypeCommand itc = null;
            // determine ItemType of panelCommand
            ItemType[] ityList = repository.GetItemTypes(panelCommand.SIID.NetGroupNbr, panelCommand.SIID.NetNodeNbr);
            if (ityList != null)
            {
                foreach (ItemType ity in ityList)
                {
                    ItemTypeCommand[] itcList = ity.ItemTypeCommands;
                    if (itcList != null)
                    {
                        foreach (ItemTypeCommand itcx in itcList)
                        {
                            if (itcx.Name == panelCommand.Name)
                            {
                                itc = itcx; break;
                            }
                        }
                        if (itc != null) break; // ItemTypeCommand is found
                        else continue; // next ItemType
                    }
                    else
                    {
                        // An item type without a command list ends the whole search, so item types
                        // after it are never examined.
                        Trace.Tracer.TraceError("ReceiveCommand: item type configuration invalid.");
                        break;
                    }
                }
            }
            else
            {
                Trace.Tracer.TraceError("ReceiveCommand no item type configuration for this panel");
            }

            if (itc != null)
            {
                // parameters of ItemTypeCommand
                string parameterValueString = "";
                // Values are joined with '|' in the order the item type defines its parameters.
                // With parameters A and B valued "5" and "on" the string is "5|on"; if A is absent
                // it is just "on".
                foreach (ItemTypeCommandParameter itparam in itc.ItemTypeCommandParameters)
                {
                    // this can compared to commandMessage.CommandParameterSize at OPC interface level
                    bool bParamFound = false;
                    if (panelCommand.PanelCommandParameters != null)
                    {
                        // valid parameters of command
                        foreach (PanelCommandParameter cmdpar in panelCommand.PanelCommandParameters)
                        {
                            if (cmdpar.Name == itparam.Name)
                            {
                                parameterValueString += (parameterValueString == "" ? "" : "|") + cmdpar.Value;                                
                                bParamFound = true;
                                break;
                            }
                        }
                    }
                    if (!bParamFound)
                    {
                        Trace.Tracer.TraceError("Command Parameter not found");

                    }
                }

                // The PNA is found by scanning the map for the group and node recorded from an
                // AssignmentState message; 0 stays the result when no panel matches, and the pna >
                // 0 check then rejects the command.
                byte pna = 0;
                lock (this.mapDeviceCommunicationStatus)
                {
                    foreach (DeviceCommunicationStatus devcom in this.mapDeviceCommunicationStatus.Values)
                    {
                        if (devcom.NetNode == panelCommand.SIID.NetNodeNbr && devcom.NetGroup == panelCommand.SIID.NetGroupNbr)
                        {
                            pna = devcom.PNA;
                            break;
                        }
                    }
                }

                // command option
                APPCIL.OperatorTypeEnum oType = ManagedOperatorTypeToCILOperatorTypeMapping(panelCommand);
                // command sequence number
                if (panelCommand.SeedSequenceNumber.IsValidSize())
                {
                    LORLAFEN.SeedSequenceNumber csn = panelCommand.SeedSequenceNumber.ToLORLAFEN();

                    // create device command request
                    if (pna > 0)
                    {
                        // The worker files the message under the status for its SourcePNA, and
                        // SendCommand records it under DestPNA, so both are set to the panel's
                        // PNA.
                        CommandMessage devmsg = new CommandMessage(siid, itc.Id, oType, parameterValueString, csn);
                        devmsg.DestPNA = pna;
                        devmsg.SourcePNA = pna;
                        // Queued rather than sent so it is handled in order with panel messages
                        // and goes through the state machine as PCE_COMMAND.
                        this.devmsgQueue.Add(devmsg);
                    }
                    else Trace.Tracer.TraceError("Address " + panelCommand.SIID.NetGroupNbr + "-" + panelCommand.SIID.NetNodeNbr
                            + " not found for command.");
                }
                else
                {
                    Trace.Tracer.TraceError(SeedSequenceNumberSizeException.CreateMessage());
                }
            }
            else
            {
                Trace.Tracer.TraceError("Panel command " + panelCommand.Name + " for " + panelCommand.SIID.NetGroupNbr + "-" + 
                    panelCommand.SIID.NetNodeNbr + " is invalid.");
            }
        }


        /// <summary>
        /// Worker loop: dequeues one message, updates the panel's status, derives a PCEvent and
        /// feeds it to the state machine until Shutdown sets the stop flag.
        /// </summary>
        private void ProcessDeviceMessages()
        {
            while (!this.devMsgProcessorStop)
            {
                // The queue lock is held only for the count check and removal, and it is released
                // before processing, so producers are not blocked during it.
                this.devmsgQueue.LockQueue();
                if (this.devmsgQueue.Count > 0)
                {
                    FSM5000FSI.Interfaces.DeviceMessage devmsg = this.devmsgQueue.Remove();
                    this.devmsgQueue.ReleaseQueue();
                    byte pna;
                    PCEvent pcevent = PCEvent.PCE_MESSAGE;
                    // Only the short type name is kept for tracing;
                    // "FSM5000FSI.Interfaces.ItemStateMessage" becomes "ItemStateMessage".
                    string msgtyp = devmsg.GetType().ToString();
                    if (msgtyp.IndexOf('.') >= 0)
                    {
                        msgtyp = msgtyp.Substring(msgtyp.LastIndexOf('.') + 1);
                    }
                    // Stays a blank unless the message is a DeviceControlMessage, whose control
                    // code then replaces it in the trace.
                    string controlcode = " ";
                    try
                    {
                        pna = devmsg.SourcePNA;
                        // The map is also read on the caller's and the timer's threads, under its
                        // lock.
                        lock (this.mapDeviceCommunicationStatus)
                        {
                            if (this.mapDeviceCommunicationStatus.ContainsKey(pna))
                            {
                                devcomstatus = this.mapDeviceCommunicationStatus[pna]; // already known
                            }
                            else
                            {
                                // The first message from a PNA creates its status record.
                                this.devcomstatus = new DeviceCommunicationStatus();
                                this.devcomstatus.PNA = pna;
                                this.mapDeviceCommunicationStatus[pna] = devcomstatus; // create new entry
                            }
                        }
                        // A message counts as expected only if it is the reply to the request held
                        // as outstanding for this panel by SendMessageRequest.
                        bool devexpected = false; // message not dedicated to a device self asked problem, default
                        if (this.devcomstatus.DeviceMessage is DeviceControlMessage)
                        {
                            DeviceControlMessage devctl = (DeviceControlMessage)this.devcomstatus.DeviceMessage;
                            switch (devctl.DevControlCode)
                            {
                                case APPCIL.OPCServerControlEnum.RequestAssignment:
                                    if (devmsg is DeviceControlMessage && ((DeviceControlMessage)devmsg).DevControlCode == APPCIL.OPCServerControlEnum.AssignmentState)
                                    {
                                        devexpected = true;
                                    }
                                    break;
                                case APPCIL.OPCServerControlEnum.RequestConfigChecksum:
                                    if (devmsg is ConfigChecksumMessage)
                                    {
                                        devexpected = true;
                                    }
                                    break;
                                case APPCIL.OPCServerControlEnum.RequestItemTypes:
                                    // Fragment replies must also carry the number asked for in
                                    // ControlArg: a request for fragment 3 is resolved only by
                                    // fragment 3.
                                    if (devmsg is ItemTypeMessage && ((ItemTypeMessage)devmsg).FragmentNumber == devctl.ControlArg)
                                    {
                                        devexpected = true;
                                    }
                                    break;
                                case APPCIL.OPCServerControlEnum.RequestItems:
                                    if (devmsg is FSM5000FSI.Interfaces.ItemListMessage && ((FSM5000FSI.Interfaces.ItemListMessage)devmsg).FragmentNumber == devctl.ControlArg)
                                    {
                                        devexpected = true;
                                    }
                                    break;
                                case APPCIL.OPCServerControlEnum.RequestAllItemStates:
                                    if (devmsg is DeviceControlMessage && ((DeviceControlMessage)devmsg).DevControlCode == APPCIL.OPCServerControlEnum.SyncState && ((DeviceControlMessage)devmsg).ControlArg == 0)
                                    {
                                        devexpected = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            if (devexpected)
                            {
                                // Resolving marks the transfer as succeeded and drops the
                                // outstanding request, so the same reply type no longer matches.
                                this.devcomstatus.TxResult = TransferResult.SUCCESS;
                                this.devcomstatus.DeviceMessage = null;
                                Trace.Tracer.TraceDebug("Message resolved (" + devmsg.SourcePNA + ", " + devmsg.GetType().ToString() + ")");
                            }
                        }

                        // Maps the message type to an event. LicenceMessage is handled directly
                        // through ProcessLicence and never reaches the state machine. Any type not
                        // listed here keeps PCE_MESSAGE and is passed on.
                        if (devmsg is SWVersionInfoMessage)
                        {
                            pcevent = ((SWVersionInfoMessage)devmsg).IsSWCompatible ? PCEvent.PCE_SWCOMPATIBLE : PCEvent.PCE_SWINCOMPATIBLE;
                        }
                        else if (devmsg is LicenceMessage)
                        {
                            ((Activity)this).ProcessLicence(devmsg); pcevent = PCEvent.PCE_NULL;
                        }
                        else if (devmsg is NodeSupervisionMessage)
                        {
                            Trace.Tracer.TraceDebug("NSVM from pna = " + devmsg.SourcePNA);
                            // The group and node are copied from the status record, which learned
                            // them from AssignmentState, so later Activity methods see the panel's
                            // address on this message.
                            devmsg.SourceNetGroup = this.devcomstatus.NetGroup;
                            devmsg.SourceNetNode = this.devcomstatus.NetNode;

                            switch (((NodeSupervisionMessage)devmsg).NodeState)
                            {
                                case NodeSupervisionMessage.NodeStatus.MISSED:
                                    pcevent = PCEvent.PCE_MISSED; break;
                                case NodeSupervisionMessage.NodeStatus.DETECTED:
                                    pcevent = PCEvent.PCE_DETECTED; break;
                                // Any other node state keeps PCE_MESSAGE.
                                default:
                                    Trace.Tracer.TraceError("unexpected NSV status " + ((NodeSupervisionMessage)devmsg).NodeState);
                                    break;
                            }
                        }
                        else if (devmsg is FSM5000FSI.Interfaces.DeviceControlMessage)
                        {
                            FSM5000FSI.Interfaces.DeviceControlMessage devctl = (FSM5000FSI.Interfaces.DeviceControlMessage)devmsg;
                            switch (devctl.DevControlCode)
                            {
                                // Licence renewal is handled here and bypasses the state machine.
                                case APPCIL.OPCServerControlEnum.RenewLicence:
                                    this.licence.Renew();
                                    pcevent = PCEvent.PCE_NULL;
                                    break;

                                case APPCIL.OPCServerControlEnum.AssignmentState:

                                    // Assignment argument 0 maps to setup error, 1 to checking the
                                    // stored configuration, and 2 to requesting it. Any other
                                    // value is also treated as a setup error.
                                    switch (devctl.ControlArg)
                                    {
                                        case 0: pcevent = PCEvent.PCE_SETUPERROR; break;
                                        case 1: pcevent = PCEvent.PCE_CHECKCONFIG; break;
                                        case 2: pcevent = PCEvent.PCE_REQUESTCONFIG; break;
                                        default: pcevent = PCEvent.PCE_SETUPERROR;
                                            Trace.Tracer.TraceError("Unexpected node assignment argument " + devctl.ControlArg + " occured.");
                                            break;
                                    }
                                    // Written under the map lock because ReceiveCommand reads
                                    // these fields on another thread.
                                    lock (this.mapDeviceCommunicationStatus)
                                    {
                                        this.devcomstatus.NetGroup = devmsg.SourceNetGroup;
                                        this.devcomstatus.NetNode = devmsg.SourceNetNode;
                                    }
                                    break;
                                case APPCIL.OPCServerControlEnum.SyncState:
                                    // SyncState 0 ends synchronisation, and any other argument
                                    // begins it.
                                    pcevent = (devctl.ControlArg == 0) ? PCEvent.PCE_ENDSYNC : PCEvent.PCE_BEGINSYNC;
                                    break;
                            }
                            controlcode = devctl.DevControlCode.ToString();
                        }
                        else if (devmsg is FSM5000FSI.Interfaces.ConfigChecksumMessage)
                        {
                            FSM5000FSI.Interfaces.ConfigChecksumMessage checkmsg = (FSM5000FSI.Interfaces.ConfigChecksumMessage)devmsg;
                            uint cfgchecksum = this.repository.GetConfigChecksum(checkmsg.SourceNetGroup, checkmsg.SourceNetNode);
                            // The configuration counts as valid only if the panel's checksum
                            // equals the one stored for its group and node.
                            if (checkmsg.ChecksumValue == cfgchecksum)
                            {
                                pcevent = PCEvent.PCE_CONFIGVALID;
                            }
                            else
                            {
                                pcevent = PCEvent.PCE_CONFIGMISSING;
                            }
                        }
                        else if (devmsg is FSM5000FSI.Interfaces.ItemTypeMessage)
                        {
                            // A fragment that did not answer the outstanding request is dropped
                            // without an event; the same rule applies to item list fragments
                            // below.
                            pcevent = (devexpected) ? PCEvent.PCE_ITEMTYPESRECEIVED : PCEvent.PCE_NULL;
                        }
                        else if (devmsg is FSM5000FSI.Interfaces.ItemListMessage)
                        {
                            pcevent = (devexpected) ? PCEvent.PCE_ITEMLISTRECEIVED : PCEvent.PCE_NULL;
                        }
                        else if (devmsg is FSM5000FSI.Interfaces.ItemStateMessage)
                        {
                            pcevent = PCEvent.PCE_STATECHANGE;
                        }
                        else if (devmsg is FSM5000FSI.Interfaces.CommandMessage)
                        {
                            pcevent = PCEvent.PCE_COMMAND;
                        }
                        else if (devmsg is FSM5000FSI.Interfaces.NetTimeMessage)
                        {
                            pcevent = PCEvent.PCE_NULL;
                        }
                        else if (devmsg is InternalEventMessage)
                        {
                            // Internal events carry the event they were queued with, such as
                            // PCE_CONFIGCOMPLETED from ProcessItems.
                            pcevent = ((InternalEventMessage)devmsg).Event;
                        }
                        else if (devmsg is FSM5000FSI.Interfaces.DummyMessage)
                        {
                            pcevent = PCEvent.PCE_NULL;
                        }

                        if (pcevent != PCEvent.PCE_NULL)
                        {
                            Trace.Tracer.TraceDebug("pna=" + pna + "  ev=" + pcevent + "  msg=" + msgtyp + "(" + controlcode + ")");
                            // The state machine returns the panel's next state, which is stored
                            // back on that panel's record.
                            this.devcomstatus.CurrentState = this.fapc.ProcessEvent(this.devcomstatus.CurrentState, pcevent, devmsg);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are caught per message, so one bad message does not stop the
                        // worker thread.
                        Trace.Tracer.TraceError("Exception processing  message " + msgtyp + " occured.");
                        Trace.Tracer.TraceError("Exception: " + Console.Out.NewLine + ex);
                    }
                }
                else
                {
                    // With an empty queue the worker waits on it with 500 as the timeout, releases
                    // it, and loops, so the stop flag is rechecked after every wait.
                    this.devmsgQueue.Wait(500);
                    this.devmsgQueue.ReleaseQueue();
                }
            }
            Trace.Tracer.TraceInfo("ThreadProc: Backend thread terminated by shutdown request");
        }


        /// <summary>
        /// Records the request as outstanding for its destination PNA, which makes it the reply
        /// target and the message timer_tick resends, and then sends it. That PNA must already be
        /// in the map and LinkToMPNet must have run first.
        /// </summary>
        private IntResult SendMessageRequest(FSM5000FSI.Interfaces.DeviceControlMessage devctlmsg)
        {
            this.mapDeviceCommunicationStatus[devctlmsg.DestPNA].DeviceMessage = devctlmsg;
            return this.sendMessage(devctlmsg);
        }


        /// <summary>
        /// Stores the transfer result reported for a panel and arms its resend countdown.
        /// </summary>
        public void SetTransferResult(byte pna, FSM5000FSI.Interfaces.TransferResult txres)
        {
            lock (this.mapDeviceCommunicationStatus)
            {
                if (this.mapDeviceCommunicationStatus.ContainsKey(pna))
                {
                    this.mapDeviceCommunicationStatus[pna].TxResult = txres;
                    if (txres == FSM5000FSI.Interfaces.TransferResult.WAITING)
                    {
                        // A waiting transfer gets 15 timer ticks' worth of timer_tick calls and a
                        // transferring one 6; any other result leaves Timeout unchanged.
                        this.mapDeviceCommunicationStatus[pna].Timeout = (uint)(15 * SupervisorTimer.TimerTick);
                    }
                    else if (txres == FSM5000FSI.Interfaces.TransferResult.TRANSFERRING)
                    {
                        this.mapDeviceCommunicationStatus[pna].Timeout = (uint)(6 * SupervisorTimer.TimerTick);
                    }
                }
                else
                {
                    Trace.Tracer.TraceError("Transfer result could not be set for pna " + pna);
                }
            }
        }

        /// <summary>
        /// Counts down each panel's timeout. When it reaches zero the outstanding request is resent
        /// once; a fresh SetTransferResult re-arms it. This runs on the timer's thread while the
        /// map is also used by the processor thread, so it runs over a copy taken under the map's
        /// lock.
        /// </summary>
        public void timer_tick()
        {
            DeviceCommunicationStatus[] devcomstatusList;
            // The copy holds the same record objects as the map, because they are classes (the
            // map's indexer result is modified in place), so decrementing Timeout changes the
            // map's records.
            lock (this.mapDeviceCommunicationStatus) devcomstatusList = this.mapDeviceCommunicationStatus.Values.ToArray();
            foreach (DeviceCommunicationStatus devcomstatus in devcomstatusList)
            {
                // Only results ordered at or above TRANSFERRING in the enum are timed.
                if (devcomstatus.TxResult >= TransferResult.TRANSFERRING && devcomstatus.Timeout > 0)
                {
                    // The pre-decrement reaches zero exactly once: with Timeout 3, three calls
                    // leave 2, 1 and 0, and the third call resends. Timeout then stays 0 until
                    // SetTransferResult arms it again.
                    if (--devcomstatus.Timeout == 0)
                    {
                        this.sendMessage(devcomstatus.DeviceMessage);
                    }
                }
            }
        }

        #endregion IBackend methods

        #region Private methods

        /// <summary>
        /// Maps the API operator type of a command onto the panel protocol's operator enum for
        /// ReceiveCommand.
        /// </summary>
        private APPCIL.OperatorTypeEnum ManagedOperatorTypeToCILOperatorTypeMapping(PanelCommand panelCommand)
        {
            OperatorType operatorType = panelCommand.OperatorType;
            APPCIL.OperatorTypeEnum operatorTypeManToCILMapping;
            switch (operatorType)
            {
                case OperatorType.NotSpecified:
                case OperatorType.FSI_GENERIC:
                case OperatorType.OPC:
                    // Commands that name no switching (generic and OPC ones) and unknown values
                    // both map to the enum default; only unknown values are traced.
                    operatorTypeManToCILMapping = default(APPCIL.OperatorTypeEnum);
                    break;
                case OperatorType.Off:
                    operatorTypeManToCILMapping = APPCIL.OperatorTypeEnum.Off;
                    break;
                case OperatorType.On:
                    operatorTypeManToCILMapping = APPCIL.OperatorTypeEnum.On;
                    break;
                case OperatorType.Pulse:
                    operatorTypeManToCILMapping = APPCIL.OperatorTypeEnum.Pulse;
                    break;
                default:
                    operatorTypeManToCILMapping = default(APPCIL.OperatorTypeEnum);
                    Trace.Tracer.TraceError("Panel command " + panelCommand.Name + " with unexpected operator type: " + operatorType);
                    break;
            }

            return operatorTypeManToCILMapping;
        }

        #endregion Private methods

        #region Activity Interface
        IntResult Activity.SendSoftwareVersionInfo(DeviceMessage devmsg)
        {
            // The version reply goes straight to the requesting PNA. It is not recorded as
            // outstanding, so timer_tick never resends it.
            Interfaces.SWVersionInfoMessage swvMsg = new Interfaces.SWVersionInfoMessage(devmsg.SourcePNA);
            return this.sendMessage(swvMsg);
        }


        IntResult Activity.ProcessLicence(DeviceMessage devmsg)
        {
            // Always returns 0.
            IntResult intResult = 0; // ok
            LicenceMessage licmsg = (LicenceMessage)devmsg;
            // The licence state is reported on the licence item (group, node, Licence, 0, 0), with
            // the logical state also used directly as the compound state.
            SIID licSIID = new FSM5000FSIAPI.Version4.SIID(licmsg.SourceNetGroup, licmsg.SourceNetNode, SIType.Licence, 0, 0);
            SIAdminState adminstate = default(SIAdminState);
            SILogicalState silogical = licmsg.LicenceState;
            SICompoundState sicompound = (SICompoundState)silogical;
            SeedSequenceNumber ssn = SeedSequenceNumber.NullValue();
            ItemState licstate = new ItemState(licSIID, adminstate, silogical, sicompound, System.DateTime.UtcNow, Classification.Event, StateOfHandling.Source, ssn); // SeedSequenceNumber
            // The licence state itself is passed on regardless of the licence check that gates
            // ordinary item states.
            this.itTransfer.PassItemState(licstate);
            return intResult;
        }


        IntResult Activity.RemovePanel(DeviceMessage devmsg)
        {
            // The panel is removed from the repository, and then an invalidated panel item with
            // the same address is passed on.
            this.repository.RemovePanel(devmsg.SourceNetGroup, devmsg.SourceNetNode);

            SIID panelSIID = new SIID(devmsg.SourceNetGroup, devmsg.SourceNetNode, SIType.Panel, 0, 0);
            Item[] items = new Item[1];
            items[0] = new Item(panelSIID, FunctionType.NULL, null);
            items[0].Invalidate();
            this.itTransfer.PassItem(items);

            return IntResult.SUCCESS;
        }


        IntResult Activity.RequestAssignment(DeviceMessage devmsg)
        {
            // Sent through SendMessageRequest so that a later AssignmentState reply resolves it.
            DeviceControlMessage devctlmsg = new DeviceControlMessage(devmsg.SourcePNA, APPCIL.OPCServerControlEnum.RequestAssignment);
            return this.SendMessageRequest(devctlmsg);
        }


        IntResult Activity.RequestConfigChecksum(DeviceMessage devmsg)
        {
            // A ConfigChecksumMessage from the panel resolves this request.
            DeviceControlMessage devctlmsg = new DeviceControlMessage(devmsg.SourcePNA, APPCIL.OPCServerControlEnum.RequestConfigChecksum);
            return this.SendMessageRequest(devctlmsg);
        }


        IntResult Activity.RequestItemTypes(DeviceMessage devmsg)
        {
            // Starts a configuration download at item-type fragment 0.
            this.devcomstatus.NoConfigTelegram = 0; // first fragment of datagram
            DeviceControlMessage devctlmsg = new DeviceControlMessage(devmsg.SourcePNA, APPCIL.OPCServerControlEnum.RequestItemTypes,
                this.devcomstatus.NoConfigTelegram);
            IntResult intres = this.SendMessageRequest(devctlmsg);

            // Starts the configuration timing and clears the error flag reported by
            // EndSynchronization.
            cfgbeg = DateTime.Now;
            cfgerr = false;

            return intres;
        }


        /// <summary>
        /// Stores one item-type fragment and requests the next one; after the last fragment it
        /// switches to requesting item list fragments.
        /// </summary>
        IntResult Activity.ProcessItemTypes(DeviceMessage devmsg)
        {
            // set configuration of ItemTypes
            APPCIL.OPCServerControlEnum control = APPCIL.OPCServerControlEnum.RequestItemTypes;
            FSM5000FSI.Interfaces.ItemTypeMessage ittmsg = (FSM5000FSI.Interfaces.ItemTypeMessage)devmsg;

            // The counter is compared and then advanced. With counter 0, fragment 0 matches and
            // the counter becomes 1, so fragment 1 is requested next.
            if (ittmsg.FragmentNumber == this.devcomstatus.NoConfigTelegram++)
            {
                this.repository.SetItemTypes(ittmsg.SourceNetGroup, ittmsg.SourceNetNode, ittmsg.OpcItemTypeDtg.ItemTypeList);
                if (ittmsg.IsLastFragment)
                {
                    // Resetting to 0 makes the next request ask for item list fragment 0.
                    this.devcomstatus.NoConfigTelegram = 0; // fragmentation done
                    control = APPCIL.OPCServerControlEnum.RequestItems;
                }
            }
            else
            {
                // The trace shows the counter after the increment. With counter 3, fragment 5
                // fails the check, the counter becomes 4, the trace reads "(4 <--> 5)", and the
                // counter is then reset.
                Trace.Tracer.TraceError("Fragment error (" + this.devcomstatus.NoConfigTelegram + " <--> " + ittmsg.FragmentNumber + ")");
                this.devcomstatus.NoConfigTelegram = 0;
                cfgerr = true;
            }
            // prepare next message
            if (this.devcomstatus.NoConfigTelegram > MAX_SEGMENT_COUNT)
            {
                this.devcomstatus.NoConfigTelegram = 1; // circular index
            }
            // After a mismatch this asks for item-type fragment 0 again, which restarts the
            // download.
            DeviceControlMessage devctlmsg = new DeviceControlMessage(devmsg.SourcePNA, control, this.devcomstatus.NoConfigTelegram);
            return this.SendMessageRequest(devctlmsg);
        }


        /// <summary>
        /// Stores one item list fragment and requests the next. After the last fragment no request
        /// is sent and configuration completion is signalled instead.
        /// </summary>
        IntResult Activity.ProcessItems(DeviceMessage devmsg)
        {
            APPCIL.OPCServerControlEnum control = APPCIL.OPCServerControlEnum.RequestItems;
            bool donenotify = false;
            FSM5000FSI.Interfaces.ItemListMessage itmmsg = (FSM5000FSI.Interfaces.ItemListMessage)devmsg;

            IntResult intres;
            // Uses the same compare-then-advance rule as ProcessItemTypes: the fragment must equal
            // the counter before it is incremented.
            if (itmmsg.FragmentNumber == this.devcomstatus.NoConfigTelegram++)
            {
                this.repository.SetItems(itmmsg.SourceNetGroup, itmmsg.SourceNetNode, itmmsg.OpcItemDtg.ItemList);
                if (itmmsg.IsLastFragment)
                {
                    donenotify = true;
                }
            }
            else
            {
                Trace.Tracer.TraceError("Fragment error (" + this.devcomstatus.NoConfigTelegram + " <--> " + itmmsg.FragmentNumber + ")");
                this.devcomstatus.NoConfigTelegram = 0;
                cfgerr = true;
            }
            // prepare next message
            if (this.devcomstatus.NoConfigTelegram > MAX_SEGMENT_COUNT)
            {
                this.devcomstatus.NoConfigTelegram = 1; // circular index
            }
            // After the last item fragment no further request is sent. PCE_CONFIGCOMPLETED is queued so
            // the state machine moves on after this message has been handled.
            if (donenotify)
            {
                this.devmsgQueue.Add(new InternalEventMessage(devmsg, PCEvent.PCE_CONFIGCOMPLETED));
                intres = IntResult.SUCCESS;
            }
            else
            {
                // The request asks for the current counter value, which is 0 after a mismatch, so
                // the item list download restarts.
                DeviceControlMessage devctlmsg = new DeviceControlMessage(devmsg.SourcePNA, control, this.devcomstatus.NoConfigTelegram);
                intres = this.SendMessageRequest(devctlmsg);
            }
            return intres;
        }


        IntResult Activity.SavePanelConfigAndBeginSynchronization(DeviceMessage devmsg)
        {
            // store panel configuration
            FSM5000FSI.Interfaces.ConfigChecksumMessage checkmsg = (FSM5000FSI.Interfaces.ConfigChecksumMessage)devmsg;
            // The checksum the panel reported is stored as the panel's configuration checksum.
            this.repository.SavePanelConfig(checkmsg.SourceNetGroup, checkmsg.SourceNetNode, checkmsg.ChecksumValue);
            // Explicit interface members can only be called through an Activity reference, hence
            // the cast.
            return ((Activity)this).BeginSynchronization(devmsg);
        }


        /// <summary>
        /// Seeds the per-item tracking table for synchronisation, reports the panel as detected,
        /// and asks the panel for all item states.
        /// </summary>
        IntResult Activity.BeginSynchronization(DeviceMessage devmsg)
        {
            // device globally in sync, elements of panel are known
            this.devcomstatus.ItemStateControl = new Dictionary<string, bool>();
            Item[] items = this.repository.GetItems(devmsg.SourceNetGroup, devmsg.SourceNetNode);
            foreach (Item it in items)
            {
                // Every known item starts as true, meaning no state has arrived yet.
                // Dictionary.Add throws on a duplicate SIID string, and the worker's catch traces
                // it.
                this.devcomstatus.ItemStateControl.Add(it.SIID.ToString(), true);
            }
            // This also sets the panel's own entry to false, because its state has just been
            // reported.
            this.SetCommunicationState(devmsg.SourceNetGroup, devmsg.SourceNetNode, NodeSupervisionMessage.NodeStatus.DETECTED);

            // request all elements of panel in background
            DeviceControlMessage devctlmsg = new DeviceControlMessage(devmsg.SourcePNA, APPCIL.OPCServerControlEnum.RequestAllItemStates);
            // A SyncState message with argument 0 resolves this request, and the worker maps that
            // to PCE_ENDSYNC.
            IntResult intres = this.SendMessageRequest(devctlmsg);

            this.syncbeg = DateTime.Now;
            
            return intres;
        }


        /// <summary>
        /// Reports a default state for every item that received none during synchronisation, stops
        /// the tracking, and traces the timings.
        /// </summary>
        IntResult Activity.EndSynchronization(DeviceMessage devmsg)
        {
            this.syncend = DateTime.Now;

            foreach (KeyValuePair<string,bool> itemctlpair in this.devcomstatus.ItemStateControl)
            {
                // notify state information of process values that have not yet been updated
                if (itemctlpair.Value == true)
                {
                    SIID siid = null;
                    if (SIID.CreateSIID(itemctlpair.Key, out siid))
                    {
                        SIAdminState adminstate = default(SIAdminState);
                        SeedSequenceNumber csn = SeedSequenceNumber.NullValue();
                        SILogicalState silogical;
                        SICompoundState sicompound;
                        // Digital modules default to on and operated, and all other items default
                        // to normal and OK.
                        if (siid.SIType == FSM5000FSIAPI.Version4.SIType.DigitalModule)
                        {
                            silogical = FSM5000FSIAPI.Version4.SILogicalState.DigitalOn;
                            sicompound = FSM5000FSIAPI.Version4.SICompoundState.OperatedOn;
                        }
                        else
                        {
                            silogical = FSM5000FSIAPI.Version4.SILogicalState.NORMAL_OR_OK;
                            sicompound = FSM5000FSIAPI.Version4.SICompoundState.StateIsOK;
                        }
                        ItemState itsta = new ItemState(siid, adminstate, silogical, sicompound, 
                            System.DateTime.UtcNow, Classification.Event, StateOfHandling.Source, csn); // SeedSequenceNumber
                        
                        // Default states are passed on only while the licence is not in the
                        // unlicensed state.
                        if(licence.State != SILogicalState.UnlicencedState)
                            this.itTransfer.PassItemState(itsta);
                    }
                    else
                    {
                        Trace.Tracer.TraceError("Get item with no valid SIID: " + itemctlpair.Key);
                    }
                }
            }
            // Once the table is null, SetState and SetCommunicationState stop recording item
            // updates.
            this.devcomstatus.ItemStateControl = null;

            TimeSpan cfgperiod;
            // Ticks of 0 is the default DateTime, so RequestItemTypes has not run on this instance
            // and no configuration time exists.
            if (this.cfgbeg.Ticks == 0)
            {
                cfgperiod = new TimeSpan(); // beginning not measured, zero interval
            }
            else
            {
                // With cfgbeg at 10:00:00.000 and syncbeg at 10:00:02.500, the configuration
                // period is 2500 ms.
                cfgperiod = new TimeSpan(this.syncbeg.Ticks - this.cfgbeg.Ticks);
            }
            TimeSpan syncperiod = new TimeSpan(this.syncend.Ticks - this.syncbeg.Ticks);
            // The trace shows "X" if a fragment error occurred and "-" otherwise, followed by both
            // periods in whole milliseconds.
            Trace.Tracer.TraceInfo("cfg error, cfg cycle, sync cycle (msec) = (" +
                ((this.cfgerr) ? "X" : "-") + ", " + (long)cfgperiod.TotalMilliseconds + ", " + (long)syncperiod.TotalMilliseconds + ")");
            return IntResult.SUCCESS;
        }


        /// <summary>
        /// Passes on item states from either datagram form and marks each item as updated for the
        /// synchronisation table.
        /// </summary>
        IntResult Activity.SetState(DeviceMessage devmsg)
        {
            FSM5000FSI.Interfaces.ItemStateMessage itsmsg = (FSM5000FSI.Interfaces.ItemStateMessage)devmsg;
            // If DatagramRCT is set it takes precedence and Datagram is ignored; if neither is set
            // nothing happens.
            if (itsmsg.DatagramRCT != null)
            {
                // extract item states from state datagram
                if (itsmsg.DatagramRCT.StateList.GetNumberOfElements() > 0)
                {
                    foreach (APPCIL.StateData sd in itsmsg.DatagramRCT.StateList)
                    {
                        SIID id = sd.SIIDValue.ToAPI();
                        SIAdminState adminstate = sd.AdminStateValue.ToAPI();
                        SILogicalState silogical = sd.LogicalStateValue.ToAPI();
                        SICompoundState sicompound = sd.CompoundStateValue.ToAPI();
                        SeedSequenceNumber ssn = sd.SequenceNumber.ToAPI();
                        // This form carries no time or handling, so it is stamped with the current
                        // UTC time as a source event.
                        ItemState itsta = new ItemState(id, adminstate, silogical, sicompound, System.DateTime.UtcNow, Classification.Event, StateOfHandling.Source, ssn); // SeedSequenceNumber
                        
                        if(licence.State != SILogicalState.UnlicencedState)
                            this.itTransfer.PassItemState(itsta);

                        // The indexer setter adds keys that are missing instead of throwing, so
                        // states for items unknown to the table are also recorded.
                        if(this.devcomstatus.ItemStateControl != null)
                            this.devcomstatus.ItemStateControl[id.ToString()] = false; // ignore in notification
                    }
                }
                else
                {
                    Trace.Tracer.TraceDebug("StateList datagram was empty");
                }
            }
            else if (itsmsg.Datagram != null)
            {
                if (itsmsg.Datagram.FSIItemStateList.Elements > 0)
                {
                    foreach (APPCIL.FSIItemState itel in itsmsg.Datagram.FSIItemStateList)
                    {
                        SIID id = itel.SIIDValue.ToAPI();
                        SIAdminState adminstate = itel.AdminStateValue.ToAPI();
                        SILogicalState logstate = (SILogicalState)itel.LogicalTypeValue.Value;
                        SICompoundState sicompound = (SICompoundState)itel.CompoundStateValue.Value;
                        SeedSequenceNumber ssn = itel.SequenceNumberValue.ToAPI();
                        Classification classif = (Classification)itel.ClassificationValue.Value;
                        StateOfHandling sohandling = itel.SIStateHandlingValue.ToAPI();
                        // The timestamp counts seconds since 2000-01-01 00:00:00: a value of 86400
                        // gives 2000-01-02 00:00:00. The result has an unspecified DateTime kind.
                        var dtz = new DateTime(2000, 01, 01, 00, 00, 00);
                        var td = Convert.ToDouble(itel.TimeStamp.SecSince2000Jan01);
                        var dtm = dtz.AddSeconds(td);
                        ItemState itsta = new ItemState(id, adminstate, logstate,
                            sicompound, dtm, classif, sohandling, ssn); // SeedSequenceNumber
                        
                        if(licence.State != SILogicalState.UnlicencedState) 
                            this.itTransfer.PassItemState(itsta);

                        if(this.devcomstatus.ItemStateControl != null)
                            this.devcomstatus.ItemStateControl[id.ToString()] = false; // ignore in notification
                    }
                }
                else
                {
                    Trace.Tracer.TraceDebug("StateList datagram was empty");
                }
            }

            return IntResult.SUCCESS;
        }


        IntResult Activity.SetCommunicationState(DeviceMessage devmsg)
        {
            FSM5000FSI.Interfaces.NodeSupervisionMessage nsvmsg = (FSM5000FSI.Interfaces.NodeSupervisionMessage)devmsg;

            // A checksum of 0 means no configuration is stored for the panel, and the node state
            // is then dropped.
            uint cfgchecksum = this.repository.GetConfigChecksum(nsvmsg.SourceNetGroup, nsvmsg.SourceNetNode);
            if (cfgchecksum > 0) // don't send any item state not part of the configuration
            {
                this.SetCommunicationState(nsvmsg.SourceNetGroup, nsvmsg.SourceNetNode, nsvmsg.NodeState);
            }
            return IntResult.SUCCESS;
        }


        /// <summary>
        /// Reports a panel's detected or missed state as an item state; unlike ordinary item
        /// states, this is not checked against the licence.
        /// </summary>
        private IntResult SetCommunicationState(byte netgroup, byte netnode, NodeSupervisionMessage.NodeStatus nodestate)
        {
            SIID panelsid = new SIID(netgroup, netnode, FSM5000FSIAPI.Version4.SIType.Panel, 0, 0);
            SIAdminState adminstate = default(SIAdminState);
            SeedSequenceNumber csn = SeedSequenceNumber.NullValue(); // SeedSequenceNumber
            SILogicalState logstate;
            // Any node state other than DETECTED is reported as Missed.
            if (nodestate == NodeSupervisionMessage.NodeStatus.DETECTED)
            {
                logstate = FSM5000FSIAPI.Version4.SILogicalState.Detected;
            }
            else // NodeSupervisionMessage.NodeStatus.MISSED
            {
                logstate = FSM5000FSIAPI.Version4.SILogicalState.Missed;
            }
            // The compound state is the numeric cast of the logical state.
            SICompoundState sicompound = (SICompoundState)logstate;
            ItemState itsta = new ItemState(panelsid, adminstate, logstate, sicompound, System.DateTime.UtcNow, 
                Classification.Event, StateOfHandling.Source, csn);
            this.itTransfer.PassItemState(itsta);

            // elements notified via node supervision message don't need an update via item state message 
            if (this.devcomstatus.ItemStateControl != null)
                this.devcomstatus.ItemStateControl[panelsid.ToString()] = false; // ignore in notification

            return IntResult.SUCCESS;
        }


        /// <summary>
        /// Records the command as outstanding for its DestPNA so that timer_tick can resend it,
        /// then sends it. The send result is discarded and SUCCESS is always returned.
        /// </summary>
        IntResult Activity.SendCommand(DeviceMessage devmsg)
        {
            this.mapDeviceCommunicationStatus[devmsg.DestPNA].DeviceMessage = devmsg;
            this.sendMessage(devmsg);
            return IntResult.SUCCESS;
        }


        IntResult Activity.TraceUnexpectedEvent(DeviceMessage devmsg)
        {
            // Returns SUCCESS so the state machine carries on after an event it has no transition
            // for.
            Trace.Tracer.TraceDebug("Ignore unexpected event, no state transition");
            return IntResult.SUCCESS;
        }

        #endregion Activity Interface
    }
}
