using System;
using System.Collections.Generic;
using System.Linq;
using APPCIL;
using APPCIL.TELRELOR;
using Xunit;

namespace Tests
{
    public class DatagramTests
    {
        private static readonly SIID Siid = new SIID(new NetGroupNbr(2), new NetNodeNbr(7), new SIType(MP_SITypeEnum.MP_SI_POINT), 300, 4);

        /// <summary>
        /// Assert.IsType fails on null or on another datagram type. The copy is returned so callers
        /// can check the body.
        /// </summary>
        private static T RoundTrip<T>(T datagram) where T : Datagram
        {
            datagram.Source = 21;
            // Source and Destination differ so that a swap would show.
            datagram.Destination = 19;
            datagram.LogicalNodeAddress = new LogicalNodeAddress(2, 7);
            T copy = Assert.IsType<T>(DatagramSerializer.Deserialize(DatagramSerializer.Serialize(datagram)));
            Assert.Equal(21, copy.Source);
            Assert.Equal(19, copy.Destination);
            Assert.Equal(2, copy.NetGroupNbr.Value);
            Assert.Equal(7, copy.NetNodeNbr.Value);
            return copy;
        }

        [Fact]
        public void ControlCommandAndChecksumDatagramsRoundTrip()
        {
            var control = new OPCControlDtg();
            control.AddOPCControl(new OPCControl(OPCServerControlEnum.RequestItems, 3));
            OPCControl controlCopy = RoundTrip(control).ControlValue;
            Assert.Equal(OPCServerControlEnum.RequestItems, controlCopy.Value);
            Assert.Equal(3u, controlCopy.Parameter);

            var command = new OPCCommandDtg();
            // 1 << 50 needs more than 32 bits, so this checks that the wide sequence range
            // survives.
            command.CommandValue = new OPCCommand(Siid, 12, OperatorTypeEnum.Pulse, LORLAFEN.SeedSequenceNumber.Create(9, 1ul << 50), "level=3");
            OPCCommand commandCopy = RoundTrip(command).CommandValue;
            Assert.True(Siid == commandCopy.SIIDValue);
            Assert.Equal(12, commandCopy.CommandID);
            Assert.Equal(OperatorTypeEnum.Pulse, commandCopy.OperatorType);
            Assert.Equal(1ul << 50, commandCopy.SequenceNumber.GetSequenceValue());
            Assert.Equal("level=3", commandCopy.Parameter);

            var checksum = new OPCCfgChecksumDtg();
            // The top bit is set, so this checks that the checksum round-trips as an unsigned
            // 32-bit value.
            checksum.ChecksumValue = new OPCCfgChecksum(2, 7, 0xCAFEBABE);
            Assert.Equal(0xCAFEBABE, RoundTrip(checksum).ChecksumValue.Checksum);
            // A datagram with no body still comes back as its own type.
            Assert.IsType<NetworkConfigIDDtg>(DatagramSerializer.Deserialize(DatagramSerializer.Serialize(new NetworkConfigIDDtg())));
        }

        [Fact]
        public void ItemTypeAndItemFragmentsRoundTrip()
        {
            var types = new OPCItemTypeDtg { FragmentNumber = 2, LastFragmentFlag = true };
            types.AddOPCItemType(new OPCItemType(new OPCType(5), "Detector", "(1|Disable)(2|Enable|level)", "SYM"));
            OPCItemTypeDtg typesCopy = RoundTrip(types);
            Assert.True(typesCopy.LastFragmentFlag);
            Assert.Equal(2, typesCopy.FragmentNumber);
            OPCItemType type = Assert.Single(typesCopy.ItemTypeList);
            Assert.Equal(new object[] { (byte)5, "Detector", "(1|Disable)(2|Enable|level)", "SYM" },
                new object[] { type.OPCTypeValue.Value, type.TypeDescription, type.Commands, type.VDSSymbol });

            var items = new OPCItemDtg { FragmentNumber = 1 };
            // The é checks that non-ASCII label text survives serialization.
            items.AddOPCItem(new OPCItem(Siid, new OPCType(5)) { Label = "Hall détecteur" });
            OPCItemDtg itemsCopy = RoundTrip(items);
            // A LastFragmentFlag that is never set comes back false.
            Assert.False(itemsCopy.LastFragmentFlag);
            OPCItem item = Assert.Single(itemsCopy.ItemList);
            Assert.True(Siid == item.SIIDValue);
            Assert.Equal("Hall détecteur", item.Label);
        }

        [Fact]
        public void StateAndTimeDatagramsRoundTrip()
        {
            var counters = new RemoteCounterDtg();
            counters.AddCounter(new CounterData(1, 42, LORLAFEN.SeedSequenceNumber.Create(1, 2)));
            counters.AddState(new StateData(new AdminState { Bypass = true, Unknown = false }, new LogicalType(MP_LogicalTypeEnum.MP_ET_TROUBLE), Siid, LORLAFEN.SeedSequenceNumber.Create(3, 4)));
            RemoteCounterDtg countersCopy = RoundTrip(counters);
            Assert.Equal(42u, countersCopy.CounterList.Single().Value);
            StateData state = countersCopy.StateList.Single();
            Assert.True(state.AdminStateValue.Bypass);
            Assert.False(state.AdminStateValue.Unknown);
            // The receiver derives the compound state from the admin flags and logical type, so
            // Bypass with TROUBLE gives TROUBLE_BYPASS.
            Assert.Equal((byte)MP_CompoundStateEnum.MP_ET_TROUBLE_BYPASS, state.CompoundStateValue.Value);

            var itemStates = new FSIItemStateDtg();
            itemStates.FSIItemStateList.AddData(new FSIItemState
            {
                SIIDValue = Siid,
                AdminStateValue = new AdminState(),
                LogicalTypeValue = new LogicalType(MP_LogicalTypeEnum.MP_ET_FIRE),
                SequenceNumberValue = LORLAFEN.SeedSequenceNumber.Create(5, 6),
                SIStateHandlingValue = new SIStateHandling(SIStateHandlingEnum.Handling),
                ClassificationValue = new Classification(ClassificationEnum.OperatorRequest),
                TimeStamp = new TimeStamp(86400)
            });
            FSIItemState itemState = RoundTrip(itemStates).FSIItemStateList.Single();
            Assert.Equal(MP_LogicalTypeEnum.MP_ET_FIRE, itemState.LogicalTypeValue.Value);
            Assert.Equal(SIStateHandlingEnum.Handling, itemState.SIStateHandlingValue.Value);
            Assert.Equal(ClassificationEnum.OperatorRequest, itemState.ClassificationValue.Value);
            // 86400 seconds is one day after 2000-01-01.
            Assert.Equal(86400u, itemState.TimeStamp.SecSince2000Jan01);
            Assert.Equal(6ul, itemState.SequenceNumberValue.GetSequenceValue());

            var netTime = new DateTime(2026, 3, 1, 12, 0, 0, DateTimeKind.Utc);
            // The old time is one minute before the new one; only ChangeType and NewTime are
            // checked.
            var time = new TimeDtg { Data = new TimeChange(netTime, netTime.AddMinutes(-1)) { ChangeType = TimeChangeType.TCT_NET_TIME_CHANGE } };
            TimeDtg timeCopy = RoundTrip(time);
            Assert.Equal(TimeChangeType.TCT_NET_TIME_CHANGE, timeCopy.Data.ChangeType);
            Assert.Equal(netTime, timeCopy.Data.NewTime);
        }

        [Fact]
        public void UnknownOrShortDataGivesNull()
        {
            // Data of no known datagram type gives null, not an exception.
            Assert.Null(DatagramSerializer.Deserialize(new byte[] { 200, 0, 0, 0, 0, 1, 1 }));
            var sync = new OPCControlDtg();
            sync.AddOPCControl(new OPCControl(OPCServerControlEnum.SyncState, 0));
            byte[] control = DatagramSerializer.Serialize(sync);
            // Data one byte short of a valid datagram also gives null.
            Assert.Null(DatagramSerializer.Deserialize(control.Take(control.Length - 1).ToArray()));
            var tooLong = new OPCCommandDtg { CommandValue = new OPCCommand(Siid, 1, OperatorTypeEnum.On, LORLAFEN.SeedSequenceNumber.CreateInvalidSSN(), new string('x', 2100)) };
            // A 2100-character parameter is rejected with ArgumentException rather than cut short.
            Assert.Throws<ArgumentException>(() => DatagramSerializer.Serialize(tooLong));
        }

        [Fact]
        public void VersionMessageAcceptsTheKnownPartnersOnly()
        {
            var own = new VersionInfoMessage(new VersionInfo(NodeType.FSI_BASED, new List<VersionRecord>
            {
                new VersionRecord(NodeType.PCTRL4, new VersionRange(new VersionNumber(4, 6, 0), new VersionNumber(4, 6, 0)), new List<VersionNumber>()),
                new VersionRecord(NodeType.FSI_BASED, new VersionRange(new VersionNumber(3, 0, 0), new VersionNumber(3, 0, 0)), new List<VersionNumber>())
            }));
            // A partner message claims only its own node type and one exact version.
            Func<NodeType, VersionNumber, byte[]> partner = (type, version) => new VersionInfoMessage(new VersionInfo(type, new List<VersionRecord>
            {
                new VersionRecord(type, new VersionRange(version, version), new List<VersionNumber>())
            })).Buffer;

            Assert.True(own.IsCompatible(partner(NodeType.PCTRL4, new VersionNumber(4, 6, 0))));
            Assert.True(own.IsCompatible(own.Buffer));
            // 4.5.0 lies outside the accepted PCTRL4 range of exactly 4.6.0.
            Assert.False(own.IsCompatible(partner(NodeType.PCTRL4, new VersionNumber(4, 5, 0))));
            // A one-byte buffer gives false rather than throwing.
            Assert.False(own.IsCompatible(new byte[] { 1 }));
        }

        [Fact]
        public void CompoundStateFollowsAdminFlags()
        {
            var fire = new LogicalType(MP_LogicalTypeEnum.MP_ET_FIRE);
            Assert.Equal((byte)MP_LogicalTypeEnum.MP_ET_FIRE, new CompoundState(fire, new AdminState()).Value);
            // Walktest wins over Bypass for a fire state.
            Assert.Equal((byte)MP_CompoundStateEnum.MP_ET_FIRE_WALKTEST, new CompoundState(fire, new AdminState { Walktest = true, Bypass = true }).Value);
            // Fire with Bypass alone gives ALARM_BYPASS.
            Assert.Equal((byte)MP_CompoundStateEnum.MP_ET_ALARM_BYPASS, new CompoundState(fire, new AdminState { Bypass = true }).Value);
            Assert.Equal((byte)MP_CompoundStateEnum.MP_ET_NORMAL_DAY, new CompoundState(new LogicalType(MP_LogicalTypeEnum.MP_ET_NORMAL), new AdminState { DayMode = true }).Value);
            // Blocked leaves TAMPER unchanged.
            Assert.Equal((byte)MP_LogicalTypeEnum.MP_ET_TAMPER, new CompoundState(new LogicalType(MP_LogicalTypeEnum.MP_ET_TAMPER), new AdminState { Blocked = true }).Value);
        }
    }
}
