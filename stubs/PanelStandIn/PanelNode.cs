// Stand-in for a fire panel, a device that is not rebuilt here. It joins the panel network as
// one node through MPNetCIL and APPCIL and plays the panel's part of the FSI's dialogue: node
// assignment, configuration checksum, item types and items in fragments, all item states and
// in-sync, typed item state changes, the software version handshake, and it prints the commands
// it receives. It never renews the node licence.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using APPCIL;
using APPCIL.TELRELOR;
using MPNetCIL;

namespace PanelStandIn
{
    public class PanelNode : IReceiveListener, INSVNotificationListener, IConnectionlessSendCallback
    {
        private const byte OPCPort = 21;
        private const byte CommandPort = 19;
        private const byte VersionPort = 55;
        private const int FragmentSize = 4;

        private readonly byte pna;
        private readonly byte group;
        private readonly byte node;
        private readonly IPEndPoint localEndpoint;
        private readonly IPEndPoint fsiEndpoint;
        private readonly List<OPCItemType> itemTypes = new List<OPCItemType>();
        private readonly List<OPCItem> items = new List<OPCItem>();
        private readonly Dictionary<string, MP_LogicalTypeEnum> states = new Dictionary<string, MP_LogicalTypeEnum>();
        private readonly uint checksum;
        private readonly TextWriter output;
        private readonly VersionInfoMessage versionInfo = new VersionInfoMessage(new VersionInfo(NodeType.PCTRL4, new List<VersionRecord>
        {
            new VersionRecord(NodeType.PCTRL4, new VersionRange(new VersionNumber(4, 6, 0), new VersionNumber(4, 6, 0)), new List<VersionNumber>()),
            new VersionRecord(NodeType.FSI_BASED, new VersionRange(new VersionNumber(3, 0, 0), new VersionNumber(3, 0, 0)), new List<VersionNumber>())
        }));
        private IMPNetLibControl control;
        private byte fsiPna;

        /// <summary>
        /// Reads the panel's node, item types and items from the data file.
        /// </summary>
        public PanelNode(string dataFile, IPEndPoint fsiEndpoint, TextWriter output)
        {
            string text = File.ReadAllText(dataFile);
            XElement panel = XElement.Parse(text);
            pna = (byte)(int)panel.Attribute("pna");
            group = (byte)(int)panel.Attribute("group");
            node = (byte)(int)panel.Attribute("node");
            localEndpoint = new IPEndPoint(IPAddress.Parse((string)panel.Attribute("address")), (int)panel.Attribute("port"));
            this.fsiEndpoint = fsiEndpoint;
            this.output = output;
            foreach (XElement type in panel.Elements("ItemType"))
            {
                itemTypes.Add(new OPCItemType(new OPCType((byte)(int)type.Attribute("type")), (string)type.Attribute("description"),
                    (string)type.Attribute("commands"), (string)type.Attribute("symbol")));
            }
            foreach (XElement element in panel.Elements("Item"))
            {
                OPCItem item = new OPCItem(Siid((byte)(int)element.Attribute("siType"), (ushort)(int)element.Attribute("number"), (byte)((int?)element.Attribute("sub") ?? 0)),
                    new OPCType((byte)(int)element.Attribute("type")));
                item.Label = (string)element.Attribute("label");
                items.Add(item);
                states[Key(item.SIIDValue)] = MP_LogicalTypeEnum.MP_ET_NORMAL;
            }
            // FNV-1a over the data, so a changed configuration gives another checksum.
            checksum = 2166136261;
            foreach (byte b in Encoding.UTF8.GetBytes(text))
            {
                checksum = (checksum ^ b) * 16777619;
            }
        }

        public void Start()
        {
            control = MPNetCIL.MPNetCIL.CreateNetLibControl();
            control.SystemSettings.SetDefaultSettings();
            control.Configuration.AddUDPTunnel("WINUDP", 16, localEndpoint, fsiEndpoint);
            control.Configuration.SetInterfaceID(16, 3);
            control.Configuration.PNA = pna;
            control.NetCommunication.RegisterReceiveListener(OPCPort, this);
            control.NetCommunication.RegisterReceiveListener(CommandPort, this);
            control.NetCommunication.RegisterReceiveListener(VersionPort, this);
            control.NodeSupervision.AddNotificationListener(this);
            control.Initialize();
            output.WriteLine("Panel {0}-{1} (PNA {2}) on {3}, FSI at {4}", group, node, pna, localEndpoint, fsiEndpoint);
        }

        public void Stop()
        {
            control.Destroy();
        }

        /// <summary>
        /// Sets an item's logical state, given as "siType.number[.sub]" and the state's name without
        /// "MP_ET_", and reports it to the FSI.
        /// </summary>
        public void SendState(string address, string state)
        {
            string[] parts = address.Split('.');
            SIID siid = Siid(byte.Parse(parts[0]), ushort.Parse(parts[1]), parts.Length > 2 ? byte.Parse(parts[2]) : (byte)0);
            MP_LogicalTypeEnum logical = (MP_LogicalTypeEnum)Enum.Parse(typeof(MP_LogicalTypeEnum), "MP_ET_" + state.ToUpperInvariant());
            states[Key(siid)] = logical;
            FSIItemStateDtg datagram = new FSIItemStateDtg();
            datagram.FSIItemStateList.AddData(ItemState(siid, logical));
            Send(OPCPort, datagram);
        }

        public bool OnReceive(ConnectionlessMessage iMessage)
        {
            fsiPna = iMessage.Source;
            if (iMessage.Port == VersionPort)
            {
                output.WriteLine("Version of the FSI compatible: {0}", versionInfo.IsCompatible(iMessage.Data));
                return true;
            }
            Datagram datagram = DatagramSerializer.Deserialize(iMessage.Data);
            if (datagram is OPCCommandDtg)
            {
                OPCCommand command = ((OPCCommandDtg)datagram).CommandValue;
                output.WriteLine("Command {0} for {1} operator {2} parameters \"{3}\"", command.CommandID, Key(command.SIIDValue),
                    command.OperatorType, command.Parameter);
            }
            else if (datagram is OPCControlDtg)
            {
                Answer(((OPCControlDtg)datagram).ControlValue);
            }
            return true;
        }

        private void Answer(OPCControl request)
        {
            switch (request.Value)
            {
                case OPCServerControlEnum.RequestAssignment:
                    SendControl(OPCServerControlEnum.AssignmentState, 1);
                    break;
                case OPCServerControlEnum.RequestConfigChecksum:
                    OPCCfgChecksumDtg checksumDtg = new OPCCfgChecksumDtg();
                    checksumDtg.ChecksumValue = new OPCCfgChecksum(group, node, checksum);
                    Send(OPCPort, checksumDtg);
                    break;
                case OPCServerControlEnum.RequestItemTypes:
                    OPCItemTypeDtg typesDtg = new OPCItemTypeDtg();
                    typesDtg.FragmentNumber = (byte)request.Parameter;
                    typesDtg.LastFragmentFlag = Fragment(itemTypes, request.Parameter, typesDtg.AddOPCItemType);
                    Send(OPCPort, typesDtg);
                    break;
                case OPCServerControlEnum.RequestItems:
                    OPCItemDtg itemsDtg = new OPCItemDtg();
                    itemsDtg.FragmentNumber = (byte)request.Parameter;
                    itemsDtg.LastFragmentFlag = Fragment(items, request.Parameter, itemsDtg.AddOPCItem);
                    Send(OPCPort, itemsDtg);
                    break;
                case OPCServerControlEnum.RequestAllItemStates:
                    FSIItemStateDtg statesDtg = new FSIItemStateDtg();
                    foreach (OPCItem item in items)
                    {
                        statesDtg.FSIItemStateList.AddData(ItemState(item.SIIDValue, states[Key(item.SIIDValue)]));
                    }
                    Send(OPCPort, statesDtg);
                    SendControl(OPCServerControlEnum.SyncState, 0);
                    break;
            }
        }

        /// <summary>
        /// Adds fragment number's share of the list; true for the last fragment.
        /// </summary>
        private static bool Fragment<T>(List<T> list, uint number, Action<T> add)
        {
            list.Skip((int)number * FragmentSize).Take(FragmentSize).ToList().ForEach(add);
            return (number + 1) * FragmentSize >= list.Count;
        }

        private FSIItemState ItemState(SIID siid, MP_LogicalTypeEnum logical)
        {
            FSIItemState state = new FSIItemState();
            state.SIIDValue = siid;
            state.AdminStateValue = new AdminState { Unknown = false };
            state.LogicalTypeValue = new LogicalType(logical);
            state.SequenceNumberValue = LORLAFEN.SeedSequenceNumber.CreateInvalidSSN();
            state.SIStateHandlingValue = new SIStateHandling(SIStateHandlingEnum.New);
            state.ClassificationValue = new Classification(ClassificationEnum.Information);
            state.TimeStamp = new TimeStamp((uint)(DateTime.UtcNow - new DateTime(2000, 1, 1)).TotalSeconds);
            return state;
        }

        private void SendControl(OPCServerControlEnum code, uint parameter)
        {
            OPCControlDtg datagram = new OPCControlDtg();
            datagram.AddOPCControl(new OPCControl(code, parameter));
            Send(OPCPort, datagram);
        }

        private void Send(byte port, Datagram datagram)
        {
            datagram.Source = port;
            datagram.Destination = port;
            datagram.LogicalNodeAddress = new LogicalNodeAddress(group, node);
            Send(port, DatagramSerializer.Serialize(datagram));
        }

        private void Send(byte port, byte[] data)
        {
            control.NetCommunication.SendConnectionless(new ConnectionlessMessage(fsiPna, TransmissionType.MPNET_TT_UNICAST, pna, port,
                Priority.MPNET_PRIO_URGENT, DataType.MPNET_DT_TOBECOPIED, data), this);
        }

        /// <summary>
        /// A node that appears is the FSI: the panel opens the software version handshake.
        /// </summary>
        public void NotifyChangedState(NSVChangedStateReport[] reports)
        {
            foreach (NSVChangedStateReport report in reports.Where(report => report.StateNew == NSVNodeState.NSV_STATE_DETECTED))
            {
                fsiPna = report.PNA;
                Send(VersionPort, versionInfo.Buffer);
            }
        }

        public void OnEndSend(SendResult iResult)
        {
        }

        private SIID Siid(byte siType, ushort number, byte sub)
        {
            return new SIID(new NetGroupNbr(group), new NetNodeNbr(node), new SIType((MP_SITypeEnum)siType), number, sub);
        }

        private static string Key(SIID siid)
        {
            return string.Format("{0}-{1}.{2}.{3}.{4}", siid.NetGroupNbr, siid.NetNodeNbr, (byte)siid.SIType.Value, siid.SINumber, siid.SISubNumber);
        }
    }
}
