/*
 * Tests the FSI controller against a real MPNet node on loopback, and tests its message sender
 * over a network on which every send fails. Config builds a unicast FSI configuration for a given
 * UDP port. NewFolder makes a fresh repository folder, and the panel dialogue tests reuse both
 * helpers. Peer starts its own node through MPNetTests.Start with its tunnel aimed at the FSI's
 * port. It queues every message and send result it gets, so a test waits on that queue with
 * WaitFor instead of sleeping. A Peer owns its node, and each test destroys it in a finally block.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using APPCIL;
using FSM5000FSI;
using FSM5000FSIAPI.Version4;
using MPNetCIL;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The FSI as a caller uses it, with a peer node on loopback.
    /// </summary>
    public class FsiTests
    {
        internal const byte FsiPna = 1;

        /// <summary>
        /// Multicast is turned off and the port comes from port, so two loopback endpoints with
        /// known ports can reach each other. pna defaults to the FSI's address 1 and can be set to
        /// 0 to check a refused start.
        /// </summary>
        internal static FSIConfig Config(int port, string repository, byte pna = FsiPna)
        {
            FSIConfig config = new FSIConfig
            {
                PNA = pna,
                MPNetGroup = 1,
                MPNetNode = 1,
                LocalIPAddress = new byte[] { 127, 0, 0, 1 },
                RepositoryLocation = repository,
                AdvancedFSIConfig = new AdvancedFSIConfig { IsIPMulticast = false, PortNumber = (ushort)port }
            };
            return config;
        }

        internal static string NewFolder()
        {
            // The GUID in "N" form gives each call its own folder, so repository files from other
            // tests or earlier runs are never loaded.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "veltario-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        /// <summary>
        /// A node of the panel network that records what reaches it.
        /// </summary>
        internal class Peer : IReceiveListener, IConnectionlessSendCallback
        {
            /// <summary>
            /// MPNet's callbacks add to this queue while WaitFor takes from it on the test thread.
            /// </summary>
            private readonly BlockingCollection<object> events = new BlockingCollection<object>();
            internal readonly IMPNetLibControl Control;

            internal Peer(byte pna, int port, int fsiPort)
            {
                // Start registers this peer as listener on port 21, which is the port the FSI's
                // assignment request is expected on.
                Control = MPNetTests.Start(pna, port, new IPEndPoint(IPAddress.Loopback, fsiPort), this);
            }

            public bool OnReceive(ConnectionlessMessage iMessage)
            {
                events.Add(iMessage);
                return true;
            }

            public void OnEndSend(SendResult iResult)
            {
                events.Add(iResult);
            }

            /// <summary>
            /// Events of another type, or events that fail the predicate, are taken and dropped, so
            /// they cannot be waited for later. Each TryTake waits only for the time left, clamped
            /// at 0. With 10000 ms and an event after 3000 ms, the next take waits about 7000 ms.
            /// </summary>
            internal T WaitFor<T>(Func<T, bool> wanted, int milliseconds = 10000)
            {
                DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
                object next;
                while (events.TryTake(out next, Math.Max(0, (int)(end - DateTime.Now).TotalMilliseconds)))
                {
                    if (next is T && wanted((T)next))
                    {
                        return (T)next;
                    }
                }
                throw new TimeoutException("Nothing wanted reached the peer.");
            }
        }

        [Fact]
        public void StartedFsiAsksTheDetectedPeerForItsAssignmentAndIsGoneAfterShutdown()
        {
            // ports[0] is the FSI's and ports[1] the peer's. The peer is started after the FSI,
            // with its tunnel pointing at the FSI's port.
            int[] ports = MPNetTests.FreePorts(2);
            FSIController fsi = new FSIController();
            Assert.Equal(Result.SUCCESS, fsi.Startup(Config(ports[0], NewFolder())));
            Peer peer = new Peer(20, ports[1], ports[0]);
            try
            {
                // Once the FSI sees the peer at address 20, it must send it, from address 1 on
                // port 21, a control datagram asking for its assignment.
                ConnectionlessMessage request = peer.WaitFor<ConnectionlessMessage>(message => message.Port == 21);
                Assert.Equal(FsiPna, request.Source);
                OPCControlDtg control = Assert.IsType<OPCControlDtg>(DatagramSerializer.Deserialize(request.Data));
                Assert.Equal(OPCServerControlEnum.RequestAssignment, control.ControlValue.Value);

                // After Shutdown the FSI's node no longer answers, so a send to it must end with
                // MPNET_SR_FAILED through the callback, as a send to an absent node does in
                // MPNetTests.
                Assert.Equal(Result.SUCCESS, fsi.Shutdown());
                peer.Control.NetCommunication.SendConnectionless(MPNetTests.Message(FsiPna, 20, 21, 1, 2, 3), peer);
                Assert.Equal(SendResult.MPNET_SR_FAILED, peer.WaitFor<SendResult>(result => true));
            }
            finally
            {
                peer.Control.Destroy();
            }
        }

        /// <summary>
        /// A panel network on which every send fails.
        /// </summary>
        internal class FailingNetwork : INetCommunication
        {
            /// <summary>
            /// The failure reaches the callback before this call returns. The returned success
            /// matches a real node, which accepts a send and reports its outcome later through the
            /// callback.
            /// </summary>
            public Enum SendConnectionless(ConnectionlessMessage message, IConnectionlessSendCallback callback)
            {
                callback.OnEndSend(SendResult.MPNET_SR_FAILED);
                return SendResult.MPNET_SR_SUCCESS;
            }
            public bool RegisterReceiveListener(byte iPort, IReceiveListener ipListener) { return true; }
            public void UnregisterReceiveListener(byte iPort, IReceiveListener ipListener) { }
        }

        [Fact]
        public void FailedRequestIsQueuedOnceAlsoWhenItsRetryFails()
        {
            var sender = new FSM5000FSI.MPNetGate.MessageSender(new FailingNetwork(), 1, 1, FsiPna, new byte[0]);
            // A result function that does nothing is set before sending, because this test looks
            // only at the message list.
            sender.SetTransferResultFunction = (pna, result) => { };
            sender.SendMessage(new FSM5000FSI.Interfaces.DeviceControlMessage(20, OPCServerControlEnum.RequestAssignment));
            // SendMessage fails at once and ProcessSending retries and fails again. Even so, the
            // list for address 20 must hold exactly one entry, not one per failure.
            sender.ProcessSending();
            Assert.Equal(1, sender.MPNetMessageList.GetMessageCount(20));
        }

        [Fact]
        public void ConfigurationWithoutPnaDoesNotStart()
        {
            FSIController fsi = new FSIController();
            // Address 0 is refused at startup, and a controller that never started refuses
            // Shutdown too.
            Assert.Equal(Result.ERROR, fsi.Startup(Config(MPNetTests.FreePorts(1)[0], NewFolder(), pna: 0)));
            Assert.Equal(Result.ERROR, fsi.Shutdown());
        }
    }
}
