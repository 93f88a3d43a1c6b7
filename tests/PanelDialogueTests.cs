/*
 * Tests the FSI end to end against a PanelNode panel, configured from panel.xml and talking to the
 * FSI over loopback MPNet. Dialogue starts the FSI with a Listener for configuration and states,
 * then starts the panel; disposing it stops the panel and shuts the FSI down. Listener queues
 * every callback, and WaitFor skips ahead to the first event of the wanted type and predicate
 * before a deadline. The tests cover saving and reloading the configuration, item states gated by
 * a renewed licence, a command reaching the panel, a silent panel reported missed, and net time.
 * Twice they check that a listener that throws can still be removed.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using OPCControl = APPCIL.OPCControl;
using OPCControlDtg = APPCIL.OPCControlDtg;
using OPCServerControlEnum = APPCIL.OPCServerControlEnum;
using LogicalNodeAddress = APPCIL.LogicalNodeAddress;
using DatagramSerializer = APPCIL.DatagramSerializer;
using TimeDtg = APPCIL.TimeDtg;
using TimeChange = APPCIL.TimeChange;
using TimeChangeType = APPCIL.TimeChangeType;
using MPNetCIL;
using FSM5000FSI;
using FSM5000FSIAPI.Version4;
using PanelStandIn;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The FSI and the panel stand-in in their dialogue on loopback.
    /// </summary>
    public class PanelDialogueTests
    {
        /// <summary>
        /// Callbacks of both interfaces share one queue, so WaitFor&lt;T&gt; sees them in arrival
        /// order and drops everything before the match.
        /// </summary>
        internal class Listener : IPanelConfigListener, IStateListener
        {
            internal readonly BlockingCollection<object> Events = new BlockingCollection<object>();

            public void SetItemType(ItemType devItemType) { Events.Add(devItemType); }
            public void SetItem(Item devItem) { Events.Add(devItem); }
            public void RemoveItem(SIID address) { Events.Add(address); }
            public void SetItemState(ItemState devItemState) { Events.Add(devItemState); }
            public void SetMPNetTime(DateTime mpNetTime) { Events.Add(mpNetTime); }

            /// <summary>
            /// Uses the same deadline logic as FsiTests.Peer.WaitFor, with a 15 second default.
            /// </summary>
            internal T WaitFor<T>(Func<T, bool> wanted, int milliseconds = 15000)
            {
                DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
                object next;
                while (Events.TryTake(out next, Math.Max(0, (int)(end - DateTime.Now).TotalMilliseconds)))
                {
                    if (next is T && wanted((T)next))
                    {
                        return (T)next;
                    }
                }
                throw new TimeoutException("The listener was not given what was wanted.");
            }
        }

        /// <summary>
        /// A state listener that fails on each call.
        /// </summary>
        internal class FailingListener : IStateListener
        {
            public void SetItemState(ItemState devItemState) { throw new InvalidOperationException(); }
            public void SetMPNetTime(DateTime mpNetTime) { throw new InvalidOperationException(); }
        }

        /// <summary>
        /// A listener that failed leaves the listener list free: it can be removed.
        /// </summary>
        internal static void AssertRemovedAfterItFailed(FSIController fsi, FailingListener failing)
        {
            // RemoveListener runs on a pool thread and must finish within 5 seconds. If it blocks,
            // Wait returns false and the assertion fails.
            Assert.True(System.Threading.Tasks.Task.Run(() => fsi.RemoveListener(failing)).Wait(5000));
        }

        /// <summary>
        /// The file is looked up in the folder of the PanelNode assembly.
        /// </summary>
        internal static string PanelData = Path.Combine(Path.GetDirectoryName(typeof(PanelNode).Assembly.Location), "panel.xml");

        /// <summary>
        /// An FSI with a listener, and the panel stand-in beside it.
        /// </summary>
        internal class Dialogue : IDisposable
        {
            /// <summary>
            /// Each dialogue gets its own free port for the FSI, and the panel is aimed at that
            /// port.
            /// </summary>
            internal readonly int FsiPort = MPNetTests.FreePorts(1)[0];
            internal readonly Listener Listener = new Listener();
            internal readonly FSIController Fsi = new FSIController();
            internal readonly StringWriter PanelOutput = new StringWriter();
            internal readonly PanelNode Panel;

            internal Dialogue(string repository)
            {
                // The casts pick the AddListener overload for each interface, since Listener
                // implements both. Both are added before Startup.
                Fsi.AddListener((IPanelConfigListener)Listener);
                Fsi.AddListener((IStateListener)Listener);
                Assert.Equal(Result.SUCCESS, Fsi.Startup(FsiTests.Config(FsiPort, repository)));
                // TextWriter.Synchronized lets the panel write to PanelOutput while a test polls
                // it.
                Panel = new PanelNode(PanelData, new IPEndPoint(IPAddress.Loopback, FsiPort), TextWriter.Synchronized(PanelOutput));
                Panel.Start();
            }

            /// <summary>
            /// Waits until the FSI has synchronised the panel's item states.
            /// </summary>
            internal void WaitForSynchronisation()
            {
                // The panel item reported Detected is taken as the end of synchronisation, after
                // which a further 500 ms passes before returning.
                Listener.WaitFor<ItemState>(state => state.SIID.Equals(PanelSiid) && state.LogicalState == SILogicalState.Detected);
                Thread.Sleep(500);
            }

            public void Dispose()
            {
                // Stop is called here even when a test has already stopped the panel, as
                // SilentPanelIsReportedMissed does. The Shutdown result is not checked.
                Panel.Stop();
                Fsi.Shutdown();
            }
        }

        /// <summary>
        /// A node of the test's own renews the node licence, as the licence source does.
        /// </summary>
        internal static void RenewLicence(int fsiPort)
        {
            // A separate node at address 30, on its own free port, sends a RenewLicence control
            // datagram to the FSI on port 21.
            FsiTests.Peer peer = new FsiTests.Peer(30, MPNetTests.FreePorts(1)[0], fsiPort);
            OPCControlDtg renewal = new OPCControlDtg { Source = 21, Destination = 21, LogicalNodeAddress = new LogicalNodeAddress(1, 3) };
            renewal.AddOPCControl(new OPCControl(OPCServerControlEnum.RenewLicence, 0));
            peer.Control.NetCommunication.SendConnectionless(MPNetTests.Message(FsiTests.FsiPna, 30, 21, DatagramSerializer.Serialize(renewal)), peer);
            // A successful send result comes only after delivery, so the renewal has reached the
            // FSI before this node is destroyed.
            Assert.Equal(SendResult.MPNET_SR_SUCCESS, peer.WaitFor<SendResult>(result => true));
            peer.Control.Destroy();
        }

        /// <summary>
        /// PanelSiid is the panel item; Detector is the item that SendState("2.1", …) and the
        /// command below reach.
        /// </summary>
        internal static readonly SIID PanelSiid = new SIID(1, 2, SIType.Panel, 0, 0);
        internal static readonly SIID Detector = new SIID(1, 2, SIType.SI_POINT, 1, 0);

        [Fact]
        public void PanelConfigurationReachesTheListenerAndComesBackFromTheRepository()
        {
            string repository = FsiTests.NewFolder();
            using (Dialogue dialogue = new Dialogue(repository))
            {
                // While the dialogue runs, type 3 and the item labelled "Sounder hall" must reach
                // the listener from the panel.
                Assert.Equal("Smoke detector", dialogue.Listener.WaitFor<ItemType>(type => type.FunctionalType == (FunctionType)3).Description);
                Item item = dialogue.Listener.WaitFor<Item>(i => i.Label == "Sounder hall");
                Assert.Equal(new SIID(1, 2, (SIType)9, 1, 0), item.SIID);
                dialogue.WaitForSynchronisation();
            }
            // After the dialogue is disposed, the panel's configuration sits in the repository as
            // exactly one MP*.bin file.
            Assert.Single(Directory.GetFiles(repository, "MP*.bin"));

            // A second FSI on a new port, with no panel, must replay the saved type and items from
            // that file within one second each.
            Listener listener = new Listener();
            FSIController fsi = new FSIController();
            fsi.AddListener((IPanelConfigListener)listener);
            Assert.Equal(Result.SUCCESS, fsi.Startup(FsiTests.Config(MPNetTests.FreePorts(1)[0], repository)));
            try
            {
                ItemType type = listener.WaitFor<ItemType>(t => t.FunctionalType == (FunctionType)3, 1000);
                // Command 18 of the saved type comes back with its name.
                Assert.Equal("Set sensitivity", type.ItemTypeCommands.Single(command => command.Id == 18).Name);
                listener.WaitFor<Item>(i => i.Label == "Detector entrance" && i.SIID.Equals(Detector), 1000);
            }
            finally
            {
                fsi.Shutdown();
            }

            // A command whose id does not parse is left out; the panel is still saved and loaded.
            string another = FsiTests.NewFolder();
            // RepositoryManagement is used directly: the key 1, 3 has no items in a fresh folder.
            // Types are then set and saved with checksum 7, and a second instance reads them back.
            var repositoryManagement = new FSM5000FSI.Repository.RepositoryManagement(new ItemTransfer());
            repositoryManagement.LoadPanels(another);
            Assert.Null(repositoryManagement.GetItems(1, 3));
            var types = new APPCIL.OPCItemTypeList();
            // The command text holds two entries. The first has id "x", which does not parse, so
            // only command 18 survives the save and load, as the Single calls check.
            types.AddData(new APPCIL.OPCItemType(new APPCIL.OPCType(3), "Smoke detector", "(x|Broken|broken|detector)(18|Set sensitivity|sensitivity|detector)", ""));
            repositoryManagement.SetItemTypes(1, 3, types);
            repositoryManagement.SavePanelConfig(1, 3, 7);
            var loaded = new FSM5000FSI.Repository.RepositoryManagement(new ItemTransfer());
            loaded.LoadPanels(another);
            // The checksum given to SavePanelConfig comes back unchanged from a new instance.
            Assert.Equal(7u, loaded.GetConfigChecksum(1, 3));
            Assert.Equal(18, loaded.GetItemTypes(1, 3).Single().ItemTypeCommands.Single().Id);
        }

        [Fact]
        public void ItemStatesPassOnlyWhileTheNodeLicenceIsRenewed()
        {
            using (Dialogue dialogue = new Dialogue(FsiTests.NewFolder()))
            {
                dialogue.WaitForSynchronisation();
                // Before any renewal, the FIRE state must not reach the listener within 1.5
                // seconds.
                dialogue.Panel.SendState("2.1", "FIRE");
                Assert.Throws<TimeoutException>(() => dialogue.Listener.WaitFor<ItemState>(state => state.SIID.Equals(Detector), 1500));

                RenewLicence(dialogue.FsiPort);
                // After the renewal, the licence item reports SILS_Good, and the same panel state
                // then passes with logical and compound state FIRE.
                ItemState licence = dialogue.Listener.WaitFor<ItemState>(state => state.SIID.SIType == SIType.Licence);
                Assert.Equal(SILogicalState.SILS_Good, licence.LogicalState);
                dialogue.Panel.SendState("2.1", "FIRE");
                ItemState fire = dialogue.Listener.WaitFor<ItemState>(state => state.SIID.Equals(Detector));
                Assert.Equal(SILogicalState.FIRE, fire.LogicalState);
                Assert.Equal(SICompoundState.FIRE, fire.CompoundState);

                FailingListener failing = new FailingListener();
                // With a throwing listener added, the state still reaches the other listener, and
                // the throwing one can be removed afterwards.
                dialogue.Fsi.AddListener(failing);
                dialogue.Panel.SendState("2.1", "FIRE");
                dialogue.Listener.WaitFor<ItemState>(state => state.SIID.Equals(Detector));
                AssertRemovedAfterItFailed(dialogue.Fsi, failing);
            }
        }

        [Fact]
        public void PanelCommandReachesThePanelWithItsParameters()
        {
            using (Dialogue dialogue = new Dialogue(FsiTests.NewFolder()))
            {
                dialogue.WaitForSynchronisation();
                // The command names its action by text. The panel's line shows that name as id 18,
                // the OPC operator as NotSpecified, and the parameter by its value "3" alone.
                PanelCommand command = new PanelCommand(Detector, "Set sensitivity", OperatorType.OPC);
                command.AddParameter("Level", 3);
                dialogue.Fsi.ReceiveCommand(command);
                // Polls the panel output every 100 ms for at most 50 rounds, about 5 seconds,
                // until "Command" appears.
                for (int wait = 0; wait < 50 && !dialogue.PanelOutput.ToString().Contains("Command"); wait++)
                {
                    Thread.Sleep(100);
                }
                Assert.Contains("Command 18 for 1-2.2.1.0 operator NotSpecified parameters \"3\"", dialogue.PanelOutput.ToString());
            }
        }

        [Fact]
        public void SilentPanelIsReportedMissed()
        {
            using (Dialogue dialogue = new Dialogue(FsiTests.NewFolder()))
            {
                dialogue.WaitForSynchronisation();
                // Stopping the panel silences it, and the FSI must then report the panel item
                // Missed.
                dialogue.Panel.Stop();
                dialogue.Listener.WaitFor<ItemState>(state => state.SIID.Equals(PanelSiid) && state.LogicalState == SILogicalState.Missed);
            }
        }

        [Fact]
        public void NetTimeReachesTheListeners()
        {
            int fsiPort = MPNetTests.FreePorts(1)[0];
            Listener listener = new Listener();
            FSIController fsi = new FSIController();
            fsi.AddListener((IStateListener)listener);
            Assert.Equal(Result.SUCCESS, fsi.Startup(FsiTests.Config(fsiPort, FsiTests.NewFolder())));
            // No panel takes part: a peer at address 30 sends a TimeDtg with a net time change to
            // the FSI on port 17.
            FsiTests.Peer peer = new FsiTests.Peer(30, MPNetTests.FreePorts(1)[0], fsiPort);
            try
            {
                DateTime netTime = new DateTime(2026, 12, 14, 8, 0, 0);
                TimeDtg time = new TimeDtg { Data = new TimeChange(netTime, netTime.AddSeconds(-5)) { ChangeType = TimeChangeType.TCT_NET_TIME_CHANGE } };
                peer.Control.NetCommunication.SendConnectionless(MPNetTests.Message(FsiTests.FsiPna, 30, 17, DatagramSerializer.Serialize(time)), peer);
                // The listener must get the new time, not the one five seconds earlier.
                Assert.Equal(netTime, listener.WaitFor<DateTime>(t => true));

                FailingListener failing = new FailingListener();
                // As with item states, a throwing listener must neither stop delivery to the other
                // listener nor block its own removal.
                fsi.AddListener(failing);
                peer.Control.NetCommunication.SendConnectionless(MPNetTests.Message(FsiTests.FsiPna, 30, 17, DatagramSerializer.Serialize(time)), peer);
                listener.WaitFor<DateTime>(t => true);
                AssertRemovedAfterItFailed(fsi, failing);
            }
            finally
            {
                // The peer is destroyed before the FSI is shut down.
                peer.Control.Destroy();
                fsi.Shutdown();
            }
        }
    }
}
