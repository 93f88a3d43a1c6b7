/*
 * Keeps one shared controller that starts the network library from an MPNetConfig, connects the
 * backend's receive and supervision callbacks to it, and offers sending and periodic retrying
 * through a MessageSender. The expected order is GetInstance, Startup with a valid config,
 * LinkToBackend, then repeated timer_tick calls, with Shutdown last. Startup creates both the
 * library control and the sender, and LinkToBackend and timer_tick use both, so they need a
 * successful Startup first. The version info built in the constructor is shared by the sender and
 * every receiver.
 */
using System;
using FSM5000FSI.Config;
using FSM5000FSI.Interfaces;
using MPNetCIL;
using FSM5000FSI.Trace;
using APPCIL.TELRELOR;
using System.Collections.Generic;
using System.Net;

namespace FSM5000FSI.MPNetGate
{
    /// <summary>
    /// Process-wide entry point that owns the network library, the sender and the receiver wiring.
    /// </summary>
    public class MPNetController
    {

        /// <summary>
        /// Created on the first GetInstance call and not reassigned afterwards.
        /// </summary>
        private static MPNetController instance;
        /// <summary>
        /// Last configuration that passed validation; the parameterless Startup reuses it.
        /// </summary>
        private MPNetConfig mpnetConfig;
        /// <summary>
        /// Null before Startup and again after Shutdown.
        /// </summary>
        private IMPNetLibControl netLibControl;
        private MessageSender msgSender;
        private PassMessageFunction passMessage;

        private Dictionary<byte, uint> svlevel;

        /// <summary>
        /// Built once in the constructor; its buffer is what the sender transmits on the version
        /// port, and receivers check incoming version data against it.
        /// </summary>
        private VersionInfoMessage versionInfo;

        internal MPNetConfig MPNetConfig
        {
            get { return mpnetConfig; }
        }

        internal IMPNetLibControl MPNetLibControl
        {
            get { return this.netLibControl; }
        }

        public SendMessageFunction SendMessageFunction 
        {
            // Each read wraps the sender that exists at that moment, so it fails if read before a
            // successful Startup, and a delegate obtained earlier keeps pointing at the old sender
            // after a restart.
            get { return new SendMessageFunction(msgSender.SendMessage); }
        }

        private MPNetController()
        {
            svlevel = new Dictionary<byte, uint>();
            versionInfo = new VersionInfoMessage(VersionData.VersionInfo);
        }

        /// <summary>
        /// Lazy creation without locking; the first call should happen on a single thread.
        /// </summary>
        public static MPNetController GetInstance()
        {
            if (instance == null)
            {
                instance = new MPNetController();
            }

            return instance;
        }

        /// <summary>
        /// Restarts with the configuration stored by a previous successful Startup; returns NOK if
        /// there was none.
        /// </summary>
        public IntResult Startup()
        {
            return this.Startup(this.mpnetConfig);
        }

        public IntResult Startup(MPNetConfig config)
        {
            // Stays FAILED unless the library exposes a configuration object; an invalid config
            // returns FAILED without any trace from this method.
            IntResult res = global::FSM5000FSI.Interfaces.IntResult.FAILED;
            if (config != null)
            {
                if (config.IsConfigurationValid())
                {
                    Tracer.TraceInfo("Startup of (" + config.NetGroupNumber.ToString() + "." + config.NetNodeNumber.ToString() + ") with PNA=" + config.PNA.ToString()
                        + " IP=" + new IPAddress(config.LocalIPAddress).ToString() + " Multicast IP=" + new IPAddress(config.MulticastAddress) + " UDPPort=" + config.UDPPort.ToString()
                        + " Use Multicast layer=" + config.UseIPMulticast.ToString()
                    );
                    // A new library control is created for every validated config, before it is
                    // known whether its configuration object is available.
                    this.netLibControl =MPNetCIL.MPNetCIL.CreateNetLibControl();
                    this.netLibControl.SystemSettings.SetDefaultSettings();
                    IMPNetLibConfiguration mplibConfiguration = this.netLibControl.Configuration;
                    if (mplibConfiguration != null)
                    {
                        IPEndPoint destEndpoint;
                        // Listening to all addresses sends to the multicast group on the UDP port
                        // when multicast is used, and otherwise to the any address with port 0.
                        // Otherwise the configured remote address on the UDP port is used.
                        if (config.IsListeningToAllAddresses())
                        {
                            if (config.IsMulticast())
                                destEndpoint = new IPEndPoint(new IPAddress(config.MulticastAddress), config.UDPPort);
                            else
                                destEndpoint = new IPEndPoint(new IPAddress(0L), 0);
                         }
                        else
                        {
                            destEndpoint = new IPEndPoint(new IPAddress(config.RemoteIPAddress), config.UDPPort);
                        }
                        
                        // The local end always uses the same UDP port as the destination.
                        IPEndPoint sourceEndpoint = new IPEndPoint(new IPAddress(config.LocalIPAddress), config.UDPPort);

                        // Both interface kinds are registered under the same name and first UDP
                        // interface number, which SetInterfaceID then links to the Ethernet
                        // interface number.
                        if (config.IsMulticast())
                        {
                            mplibConfiguration.AddIPMulticastInterface(MPNetConfig.UDPInterfaceName, MPNetConfig.FirstUDPIFNumber, sourceEndpoint, destEndpoint);
                        }
                        else
                        {
                            mplibConfiguration.AddUDPTunnel(MPNetConfig.UDPInterfaceName, MPNetConfig.FirstUDPIFNumber, sourceEndpoint, destEndpoint);
                        }

                        mplibConfiguration.SetInterfaceID(MPNetConfig.FirstUDPIFNumber, MPNetConfig.EthernetIFNumber);
                        mplibConfiguration.PNA = config.PNA;
                        this.netLibControl.LogOutput = new LogOutput(config.NetstackTraceLevel);

                        // At Verbose the MPNET.STAT component logs at every level, and LogOutput
                        // then forwards those entries as debug traces.
                        if (config.NetstackTraceLevel == System.Diagnostics.SourceLevels.Verbose)
                            this.netLibControl.SetLogLevel("MPNET.STAT", MPNetCIL.LogLevel.LOGLEVEL_ALL);

                        // The sender is created after the network starts, so SendMessageFunction
                        // and timer_tick need a successful Startup first.
                        this.netLibControl.Initialize();

                        // Every successful Startup builds a new sender with an empty retry queue,
                        // so messages still queued before a restart are not carried over.
                        this.msgSender = new MessageSender(this.netLibControl.NetCommunication, config.NetGroupNumber,
                            config.NetNodeNumber, config.PNA, versionInfo.Buffer);
                        Tracer.TraceDebug("MPNet has successful started.");
                        res = global::FSM5000FSI.Interfaces.IntResult.SUCCESS;

                    }

                    // Stored once it validates, even if the library configuration was null and NOK
                    // is returned.
                    this.mpnetConfig = config;
                }
            }
            else
            {
                Tracer.TraceError("Component isn't configured: config is null");
            }
            return res;
        }

        /// <summary>
        /// Gives a receive function that is not registered with the network stack; the caller feeds
        /// it messages directly.
        /// </summary>
        public ReceiveConnectionlessMessageFunction StartupForDemoPanel(PassMessageFunction passMsg, PassMPNetTimeFunction passMPNetTime)
        {
            // Each call builds a new receiver that shares the version info. The receiver only uses
            // the given callbacks, so this works without Startup.
            return new ReceiveConnectionlessMessageFunction(new MessageReceiver(this.versionInfo, passMsg, passMPNetTime).OnReceive);
        }

        public IntResult Shutdown()
        {
            // A repeated Shutdown, or one before Startup, skips Destroy and still returns SUCCESS.
            if (this.netLibControl != null)
            {
                Tracer.TraceDebug("MPNet is shutting down now ...");
                // The sender keeps its reference to the disposed communication object, so
                // timer_tick must not run after Shutdown.
                this.netLibControl.Destroy();
                this.netLibControl = null;
            }
            return global::FSM5000FSI.Interfaces.IntResult.SUCCESS;
        }

        /// <summary>
        /// Requires Startup to have succeeded; the transfer-result function is set even when
        /// passMsg is null.
        /// </summary>
        public IntResult LinkToBackend(PassMessageFunction passMsg, PassMPNetTimeFunction passMPNetTime, SetTransferResultFunction txResFunction)
        {
            IntResult res = global::FSM5000FSI.Interfaces.IntResult.FAILED;
            // With a null passMsg, no listener is registered and FAILED is returned.
            if (passMsg != null)
            {
                this.passMessage = passMsg;
                // Registers a supervision listener that is built on the same pass function as the
                // message receiver.
                this.netLibControl.NodeSupervision.AddNotificationListener(new NodeSupervisionReceiver(this.passMessage));
                MessageReceiver receiver = new MessageReceiver(versionInfo, passMsg, passMPNetTime);
                // One receiver serves all listed ports; port 14 is the one on which Config-ID
                // datagrams are ignored.
                this.netLibControl.NetCommunication.RegisterReceiveListener((byte)MPNetPort.EVH, receiver);
                this.netLibControl.NetCommunication.RegisterReceiveListener((byte)MPNetPort.CFG, receiver);
                this.netLibControl.NetCommunication.RegisterReceiveListener((byte)MPNetPort.TIM, receiver);
                this.netLibControl.NetCommunication.RegisterReceiveListener((byte)MPNetPort.SSC, receiver);
                this.netLibControl.NetCommunication.RegisterReceiveListener((byte)MPNetPort.OPC, receiver);
                // Registering the version port lets incoming version data reach the compatibility
                // check in the receiver.
                this.netLibControl.NetCommunication.RegisterReceiveListener(VersionData.SWVersionPort, receiver);
                Tracer.TraceDebug("Communication link successfully established.");
                res = global::FSM5000FSI.Interfaces.IntResult.SUCCESS;
            }
            // Queued requests retried by timer_tick call this function, so it has to be set before
            // any tick processes a request.
            this.msgSender.SetTransferResultFunction = txResFunction;
            return res;
        }
        public void timer_tick()
        {
            // Each tick resumes the retry pass over the per-node queues; it relies on the
            // communication object that Shutdown destroys.
            this.msgSender.ProcessSending();
        }

    }
}
