// Stand-in for the native MPNet network library (MPNETAPI) that MPNetCIL wraps: connectionless
// messages between nodes over UDP, with delivery confirmation and node supervision.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace MPNETAPI
{
    /// <summary>
    /// A message as the stand-in carries it; the three type fields are passed through as they are.
    /// </summary>
    public class ConnectionlessMessageC
    {
        public byte Destination;
        public byte Source;
        public byte Port;
        public byte TransmissionType;
        public byte Priority;
        public byte DataType;
        public byte[] Data;
    }

    public enum NodeState
    {
        Undefined,
        Missed,
        Detected
    }

    /// <summary>
    /// One node on the network. A datagram is a 9-byte header (kind, sequence number in 2 bytes,
    /// destination PNA, source PNA, port, transmission type, priority, data type) and the data.
    /// The destination acknowledges each message; each node sends a heartbeat every
    /// HeartbeatInterval. Send results, received messages and node state changes are reported from
    /// the receive thread or the timer, never from inside a call. Node state changes are reported
    /// while this object's lock is held, so that they arrive in the order they happen.
    /// </summary>
    public class NetCommunicationIFC
    {
        private const byte MessageKind = 0;
        private const byte AckKind = 1;
        private const byte HeartbeatKind = 2;

        private class Node
        {
            public IPEndPoint EndPoint;
            public DateTime LastHeard;
            public NodeState State;
        }

        private class Pending
        {
            public Action<bool> OnEnd;
            public DateTime Deadline;
        }

        private readonly object sync = new object();
        private readonly Dictionary<byte, Func<ConnectionlessMessageC, bool>> listeners = new Dictionary<byte, Func<ConnectionlessMessageC, bool>>();
        private readonly Dictionary<byte, Node> nodes = new Dictionary<byte, Node>();
        private readonly Dictionary<ushort, Pending> pending = new Dictionary<ushort, Pending>();
        private UdpClient client;
        private Timer timer;
        private byte pna;
        private IPEndPoint remote;
        private MPNetLibSettingsIFC settings;
        private ushort sequence;

        /// <summary>
        /// Raised with the PNA, the old and the new state when a node is detected or missed.
        /// </summary>
        public event Action<byte, NodeState, NodeState> NodeStateChanged;

        /// <summary>
        /// Opens the configured tunnel; does nothing without one. Throws when the local address
        /// cannot be bound.
        /// </summary>
        public void Start(MPNetLibConfigurationIFC configuration, MPNetLibSettingsIFC settings)
        {
            if (configuration.LocalAddress == null)
            {
                return;
            }
            UdpClient socket = new UdpClient(configuration.LocalAddress);
            lock (sync)
            {
                client = socket;
                pna = configuration.PNA;
                remote = configuration.RemoteAddress.Address.Equals(IPAddress.Any) ? null : configuration.RemoteAddress;
                this.settings = settings;
                timer = new Timer(Tick, socket, 0, settings.HeartbeatInterval);
            }
            new Thread(Receive) { IsBackground = true }.Start(socket);
        }

        /// <summary>
        /// Closes the tunnel; sends still waiting for their acknowledgement fail.
        /// </summary>
        public void Stop()
        {
            List<Pending> open;
            lock (sync)
            {
                if (client == null)
                {
                    return;
                }
                timer.Dispose();
                client.Close();
                client = null;
                nodes.Clear();
                open = new List<Pending>(pending.Values);
                pending.Clear();
            }
            foreach (Pending send in open)
            {
                send.OnEnd(false);
            }
        }

        /// <summary>
        /// False when there is no route to the destination; else the message is sent and onEnd
        /// later learns whether it was delivered.
        /// </summary>
        public bool SendConnectionless(ConnectionlessMessageC message, Action<bool> onEnd)
        {
            lock (sync)
            {
                Node node;
                IPEndPoint to = remote ?? (nodes.TryGetValue(message.Destination, out node) ? node.EndPoint : null);
                if (client == null || to == null)
                {
                    return false;
                }
                ushort number = ++sequence;
                pending[number] = new Pending { OnEnd = onEnd, Deadline = DateTime.UtcNow.AddMilliseconds(settings.SendTimeout) };
                Send(to, MessageKind, number, message);
            }
            return true;
        }

        /// <summary>
        /// One listener per port; false when the port has one already.
        /// </summary>
        public bool RegisterReceiveListener(byte port, Func<ConnectionlessMessageC, bool> listener)
        {
            lock (sync)
            {
                if (listeners.ContainsKey(port))
                {
                    return false;
                }
                listeners[port] = listener;
                return true;
            }
        }

        public void UnregisterReceiveListener(byte port)
        {
            lock (sync)
            {
                listeners.Remove(port);
            }
        }

        /// <summary>
        /// The states of the nodes heard since the start.
        /// </summary>
        public Dictionary<byte, NodeState> GetNodeStates()
        {
            lock (sync)
            {
                Dictionary<byte, NodeState> states = new Dictionary<byte, NodeState>();
                foreach (KeyValuePair<byte, Node> node in nodes)
                {
                    states[node.Key] = node.Value.State;
                }
                return states;
            }
        }

        private void Send(IPEndPoint to, byte kind, ushort number, ConnectionlessMessageC message)
        {
            byte[] header = { kind, (byte)(number >> 8), (byte)number, message.Destination, message.Source, message.Port, message.TransmissionType, message.Priority, message.DataType };
            byte[] datagram = new byte[header.Length + message.Data.Length];
            header.CopyTo(datagram, 0);
            message.Data.CopyTo(datagram, header.Length);
            client.Send(datagram, datagram.Length, to);
        }

        private void Receive(object state)
        {
            UdpClient socket = (UdpClient)state;
            while (true)
            {
                IPEndPoint from = null;
                byte[] datagram;
                try
                {
                    datagram = socket.Receive(ref from);
                }
                catch (Exception)
                {
                    lock (sync)
                    {
                        if (client != socket)
                        {
                            return;
                        }
                    }
                    continue;
                }
                if (datagram.Length >= 9)
                {
                    Handle(socket, from, datagram);
                }
            }
        }

        private void Handle(UdpClient socket, IPEndPoint from, byte[] datagram)
        {
            ConnectionlessMessageC message = new ConnectionlessMessageC { Destination = datagram[3], Source = datagram[4], Port = datagram[5], TransmissionType = datagram[6], Priority = datagram[7], DataType = datagram[8], Data = new byte[datagram.Length - 9] };
            Array.Copy(datagram, 9, message.Data, 0, message.Data.Length);
            ushort number = (ushort)(datagram[1] << 8 | datagram[2]);
            Pending delivered = null;
            Func<ConnectionlessMessageC, bool> listener = null;
            lock (sync)
            {
                if (client != socket)
                {
                    return;
                }
                Node node;
                if (!nodes.TryGetValue(message.Source, out node))
                {
                    nodes[message.Source] = node = new Node();
                }
                node.EndPoint = from;
                node.LastHeard = DateTime.UtcNow;
                if (node.State != NodeState.Detected)
                {
                    NodeStateChanged?.Invoke(message.Source, node.State, NodeState.Detected);
                    node.State = NodeState.Detected;
                }
                if (datagram[0] == AckKind && pending.TryGetValue(number, out delivered))
                {
                    pending.Remove(number);
                }
                if (datagram[0] == MessageKind && message.Destination == pna)
                {
                    Send(from, AckKind, number, new ConnectionlessMessageC { Destination = message.Source, Source = pna, Data = new byte[0] });
                    listeners.TryGetValue(message.Port, out listener);
                }
            }
            delivered?.OnEnd(true);
            listener?.Invoke(message);
        }

        /// <summary>
        /// Fails the sends past their deadline, misses the nodes silent for too long and sends the
        /// heartbeat: to the remote address, or to every node heard when it is learned.
        /// </summary>
        private void Tick(object state)
        {
            DateTime now = DateTime.UtcNow;
            List<Pending> failed = new List<Pending>();
            lock (sync)
            {
                if (client != state)
                {
                    return;
                }
                foreach (ushort number in new List<ushort>(pending.Keys))
                {
                    if (pending[number].Deadline <= now)
                    {
                        failed.Add(pending[number]);
                        pending.Remove(number);
                    }
                }
                HashSet<IPEndPoint> targets = new HashSet<IPEndPoint>();
                foreach (KeyValuePair<byte, Node> node in nodes)
                {
                    targets.Add(node.Value.EndPoint);
                    if (node.Value.State == NodeState.Detected && (now - node.Value.LastHeard).TotalMilliseconds > settings.NodeTimeout)
                    {
                        node.Value.State = NodeState.Missed;
                        NodeStateChanged?.Invoke(node.Key, NodeState.Detected, NodeState.Missed);
                    }
                }
                foreach (IPEndPoint to in remote != null ? new HashSet<IPEndPoint> { remote } : targets)
                {
                    Send(to, HeartbeatKind, 0, new ConnectionlessMessageC { Source = pna, Data = new byte[0] });
                }
            }
            foreach (Pending send in failed)
            {
                send.OnEnd(false);
            }
        }
    }
}
