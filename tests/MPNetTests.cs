/*
 * Tests the MPNet library with two nodes joined by UDP tunnels on loopback, and provides helpers
 * the FSI tests build on. FreePorts picks ports, Start creates, configures and initialises a node,
 * and Message builds an urgent unicast buffer message. Recorder queues what a node hands back:
 * messages, send results and node state reports. Every wait on a Recorder is bounded by 5 seconds,
 * so a missing event fails the test instead of hanging it. Nodes are destroyed in finally blocks,
 * so they are stopped even when an assertion fails.
 */
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MPNetCIL;
using Xunit;

namespace Tests
{
    public class MPNetTests
    {
        /// <summary>
        /// Implements all three callback interfaces, so one recorder can be passed as receive
        /// listener, send callback and supervision listener.
        /// </summary>
        internal class Recorder : IReceiveListener, IConnectionlessSendCallback, INSVNotificationListener
        {
            /// <summary>
            /// Library callbacks add here; Next takes on the test thread.
            /// </summary>
            private readonly BlockingCollection<object> events = new BlockingCollection<object>();

            public bool OnReceive(ConnectionlessMessage iMessage)
            {
                events.Add(iMessage);
                return true;
            }

            public void OnEndSend(SendResult iResult)
            {
                events.Add(iResult);
            }

            public void NotifyChangedState(NSVChangedStateReport[] reports)
            {
                // Each report in a batch is queued on its own, so Next returns them one at a time
                // in batch order.
                foreach (NSVChangedStateReport report in reports)
                {
                    events.Add(report);
                }
            }

            /// <summary>
            /// Takes the very next event without skipping any. A test must therefore ask for events
            /// in the order they arrive: a different type, or nothing within 5 seconds, fails the
            /// assertion.
            /// </summary>
            public T Next<T>()
            {
                object next;
                Assert.True(events.TryTake(out next, 5000));
                return Assert.IsType<T>(next);
            }
        }

        internal static int[] FreePorts(int count)
        {
            // Binding to port 0 lets the OS choose a free port. All clients are open at the same
            // time, so the count ports differ from each other. They are closed before returning,
            // so nodes can bind those ports.
            UdpClient[] clients = Enumerable.Range(0, count).Select(i => new UdpClient(new IPEndPoint(IPAddress.Loopback, 0))).ToArray();
            int[] ports = clients.Select(c => ((IPEndPoint)c.Client.LocalEndPoint).Port).ToArray();
            foreach (UdpClient client in clients)
            {
                client.Close();
            }
            return ports;
        }

        internal static IMPNetLibControl Start(byte pna, int port, IPEndPoint remote, IReceiveListener listener = null)
        {
            IMPNetLibControl control = MPNetCIL.MPNetCIL.CreateNetLibControl();
            // Settings are reset to defaults before the tunnel, interface and address are set, and
            // Initialize comes last. A remote of IPAddress.Any with port 0 gives the node no
            // address to send to until it learns one.
            control.SystemSettings.SetDefaultSettings();
            Assert.True(control.Configuration.AddUDPTunnel("UDP", 16, new IPEndPoint(IPAddress.Loopback, port), remote));
            Assert.True(control.Configuration.SetInterfaceID(16, 3));
            control.Configuration.PNA = pna;
            if (listener != null)
            {
                control.NetCommunication.RegisterReceiveListener(21, listener);
            }
            control.Initialize();
            return control;
        }

        internal static ConnectionlessMessage Message(byte destination, byte source, byte port, params byte[] data)
        {
            // Every message is unicast, urgent and a plain buffer, and the first test checks that
            // the priority arrives unchanged.
            return new ConnectionlessMessage(destination, TransmissionType.MPNET_TT_UNICAST, source, port, Priority.MPNET_PRIO_URGENT, DataType.MPNET_DT_BUFFER, data);
        }

        [Fact]
        public void TwoNodesExchangeMessagesAndTheSenderLearnsTheyWereDelivered()
        {
            int[] ports = FreePorts(2);
            // Node 2 knows no address: it learns node 1's from node 1's traffic.
            IMPNetLibControl node1 = Start(1, ports[0], new IPEndPoint(IPAddress.Loopback, ports[1]));
            IMPNetLibControl node2 = Start(2, ports[1], new IPEndPoint(IPAddress.Any, 0));
            try
            {
                Recorder at1 = new Recorder();
                Recorder at2 = new Recorder();
                Assert.True(node2.NetCommunication.RegisterReceiveListener(17, at2));
                Assert.True(node1.NetCommunication.RegisterReceiveListener(20, at1));

                // The cast turns the returned Enum back into SendResult. Success here means the
                // send was accepted, and the delivery outcome comes later through at1's OnEndSend.
                Assert.Equal(SendResult.MPNET_SR_SUCCESS, (SendResult)node1.NetCommunication.SendConnectionless(Message(2, 1, 17, 1, 2, 3), at1));
                ConnectionlessMessage received = at2.Next<ConnectionlessMessage>();
                Assert.Equal(new byte[] { 2, 1, 17 }, new[] { received.Destination, received.Source, received.Port });
                Assert.Equal(Priority.MPNET_PRIO_URGENT, received.PriorityValue);
                Assert.Equal(new byte[] { 1, 2, 3 }, received.Data);
                // The send result goes to the callback passed with the send (at1), not to the
                // receiving side.
                Assert.Equal(SendResult.MPNET_SR_SUCCESS, at1.Next<SendResult>());

                // This reply reaches node 1 through the address node 2 took from the first
                // message.
                Assert.Equal(SendResult.MPNET_SR_SUCCESS, (SendResult)node2.NetCommunication.SendConnectionless(Message(1, 2, 20, 4), at2));
                Assert.Equal(new byte[] { 4 }, at1.Next<ConnectionlessMessage>().Data);
                Assert.Equal(SendResult.MPNET_SR_SUCCESS, at2.Next<SendResult>());
            }
            finally
            {
                node1.Destroy();
                node2.Destroy();
            }
        }

        [Fact]
        public void ASendToANodeThatIsNotThereFails()
        {
            int[] ports = FreePorts(2);
            IMPNetLibControl node1 = Start(1, ports[0], new IPEndPoint(IPAddress.Loopback, ports[1]));
            try
            {
                Recorder at1 = new Recorder();
                // Address 9 has no node, yet the send is accepted; the failure arrives only
                // through the callback.
                Assert.Equal(SendResult.MPNET_SR_SUCCESS, (SendResult)node1.NetCommunication.SendConnectionless(Message(9, 1, 17, 1), at1));
                Assert.Equal(SendResult.MPNET_SR_FAILED, at1.Next<SendResult>());
            }
            finally
            {
                node1.Destroy();
            }
        }

        [Fact]
        public void NodeSupervisionReportsAPeerDetectedThenMissed()
        {
            int[] ports = FreePorts(2);
            // Node 2 starts first with no remote address, so it can detect node 1 only from node
            // 1's traffic.
            IMPNetLibControl node2 = Start(2, ports[1], new IPEndPoint(IPAddress.Any, 0));
            IMPNetLibControl node1 = Start(1, ports[0], new IPEndPoint(IPAddress.Loopback, ports[1]));
            try
            {
                // Polls for up to 5 seconds until node 1 is detected, and only then adds the
                // listener.
                Assert.True(SpinWait.SpinUntil(() => node2.NodeSupervision.GetNodeState(1) == NSVNodeState.NSV_STATE_DETECTED, 5000));
                // A listener added now learns the state it missed.
                Recorder at2 = new Recorder();
                node2.NodeSupervision.AddNotificationListener(at2);
                // This first report is the current state replayed: PNA 1, now DETECTED.
                NSVChangedStateReport report = at2.Next<NSVChangedStateReport>();
                Assert.Equal(1, report.PNA);
                Assert.Equal(NSVNodeState.NSV_STATE_DETECTED, report.StateNew);

                // Destroying node 1 silences it. Node 2's supervision must then report DETECTED to
                // MISSED, and GetNodeState must agree.
                node1.Destroy();
                report = at2.Next<NSVChangedStateReport>();
                Assert.Equal(1, report.PNA);
                Assert.Equal(NSVNodeState.NSV_STATE_DETECTED, report.StateOld);
                Assert.Equal(NSVNodeState.NSV_STATE_MISSED, report.StateNew);
                Assert.Equal(NSVNodeState.NSV_STATE_MISSED, node2.NodeSupervision.GetNodeState(1));
            }
            finally
            {
                node1.Destroy();
                node2.Destroy();
            }
        }
    }
}
