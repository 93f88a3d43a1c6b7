/*
 * Acts as the library's single entry point. It builds the item transfer, repository, message
 * handler and panel-network controller once, forwards listener registration to the transfer
 * object, forwards panel commands to the message handler, and passes trace settings to
 * TraceFactory. Startup maps the caller's FSIConfig into an MPNetConfig and then starts the parts
 * in a fixed order, while Shutdown stops the supervisor first. Shutdown can only succeed after a
 * successful Startup, because only that creates the supervisor Shutdown checks for. Version data
 * comes from assembly attributes and is exposed both directly and as named properties.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using FSM5000FSIAPI;
using FSM5000FSIAPI.Version4;
using FSM5000FSI.Repository;
using FSM5000FSI.Backend;
using FSM5000FSI.Config;
using FSM5000FSI.MPNetGate;
using FSM5000FSI.Interfaces;
using FSM5000FSI.Trace;

namespace FSM5000FSI
{
    [Serializable()]
    public partial class FSIController : MarshalByRefObject, FSM5000FSIAPI.Version4.IFSM5000FSIController, FSM5000FSIAPI.IFSM5000FSIAPI
    {
        /// <summary>
        /// Set lazily by GetInstance; the public constructor does not assign it.
        /// </summary>
        private static FSIController instance = null;
        private RepositoryManagement repm;
        private DeviceMessageHandler dmh;
        private MPNetController mpnc;
        private ItemTransfer ittf;
        private Supervisor svs;
        private Dictionary<String, String> properties;
        /// <summary>
        /// Holds the informational version from the assembly attribute, or "0.0.0-invalid" when
        /// that attribute is absent or not of the expected type; it is fixed at construction.
        /// </summary>
        private readonly String Version;

        public FSIController()
        {
            // The transfer object is created first because the repository and the message handler
            // are both built around this same instance, so panel data loaded from the repository
            // and messages handled later reach the same listener lists.
            ittf = new ItemTransfer();
            repm = new RepositoryManagement(ittf);
            dmh = new DeviceMessageHandler(repm, ittf);
            mpnc = MPNetController.GetInstance();
            Assembly currentAssembly = Assembly.GetExecutingAssembly();
            var versionString = currentAssembly.GetName().Version.ToString();
            var customAttributes = currentAssembly.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), true);
            if (customAttributes.Any()) {
                var aiva = customAttributes.First() as AssemblyInformationalVersionAttribute;
                if (aiva != null) {
                    Version = aiva.InformationalVersion;
                }
                else {
                    Version = "0.0.0-invalid";
                }
            }
            else {
                Version = "0.0.0-invalid";
            }
            // The table is only read after this point: LibVersion is the numeric assembly version,
            // SemVersion the informational string, and SupportedAPIs names API 4.
            properties = new Dictionary<String, String>
            {
                {"LibVersion", versionString },
                {"SemVersion", Version },
                {"SupportedAPIs","4" },
            };
        }

        public override object InitializeLifetimeService()
        {
            System.Runtime.Remoting.Lifetime.ILease lease = (System.Runtime.Remoting.Lifetime.ILease)base.InitializeLifetimeService();
            if (lease.CurrentState == System.Runtime.Remoting.Lifetime.LeaseState.Initial)
            {
                // In .NET Remoting a zero initial lease time means the lease never expires, so
                // remote clients keep their proxy to this object however long it sits idle. The
                // state check is needed because lease properties can only be changed while the
                // lease is still Initial.
                lease.InitialLeaseTime = System.TimeSpan.Zero;
            }
            return lease;
        }

        public static FSIController GetInstance()
        {
            if (instance == null)
            {
                instance = new FSIController();
            }
            return instance;
        }

        public IEnumerable<string> PropertyNames
        {
            get { return this.properties.Keys; }
        }

        public string GetPropertyValue(string propertyName)
        {
            var returnValue = "";
            // An unknown name yields an empty string rather than an exception; a null name still
            // throws from Dictionary.ContainsKey.
            if (this.properties.ContainsKey(propertyName))
            {
                returnValue = this.properties[propertyName];
            }
            return returnValue;
        }

        public String GetVersion()
        {
            return Version;
        }

        public void AddTraceTextWriter(TextWriter textWriter)
        {
            TraceFactory.AddTextWriter(textWriter);
        }

        public void RemoveTraceTextWriter(TextWriter textWriter)
        {
            TraceFactory.RemoveTextWriter(textWriter);
        }

        public void SetTraceLevel(SourceLevels traceLevel)
        {
            TraceFactory.SetGlobalTraceLevel(traceLevel);
        }

        public Result Startup(FSIConfig cfgFSI)
        {
            MPNetConfig cfgMPNet = new MPNetConfig();
            cfgMPNet.LocalIPAddress = cfgFSI.LocalIPAddress;
            cfgMPNet.NetGroupNumber = cfgFSI.MPNetGroup;
            cfgMPNet.NetNodeNumber = cfgFSI.MPNetNode;
            cfgMPNet.PNA = cfgFSI.PNA;
            cfgMPNet.LocalIPAddress = cfgFSI.LocalIPAddress;

            // Advanced settings are optional. When they are absent, or when a default flag is set,
            // the MPNetConfig keeps the values it had after construction.
            var fsiCfg = cfgFSI.AdvancedFSIConfig;
            if (fsiCfg != null) {
                cfgMPNet.NetstackTraceLevel = fsiCfg.NetstackTraceLevel;
                cfgMPNet.UseIPMulticast = fsiCfg.IsIPMulticast;
                if (!fsiCfg.IsDefaultMulticast) {
                    cfgMPNet.MulticastAddress = fsiCfg.MulticastAddress;
                }
                if (!fsiCfg.IsDefaultPortNumber) {
                    cfgMPNet.UDPPort = fsiCfg.PortNumber;
                }
            }

            return DoStartup(cfgMPNet, cfgFSI.RepositoryLocation);
        }

        public Result Shutdown()
        {
            return DoShutdown();
        }

        public Result AddListener(IPanelConfigListener devConfigListener)
        {
            return ittf.AddListener(devConfigListener);
        }

        public Result RemoveListener(IPanelConfigListener devConfigListener)
        {
            return ittf.RemoveListener(devConfigListener);
        }

        public Result AddListener(IStateListener devStateListener)
        {
            return ittf.AddListener(devStateListener);
        }

        public Result RemoveListener(IStateListener devStateListener)
        {
            return ittf.RemoveListener(devStateListener);
        }

        public void ReceiveCommand(PanelCommand command)
        {
            dmh.ReceiveCommand(command);
        }

        /// <summary>
        /// Brings up the node configuration, the stored panels (handed to the listeners), the
        /// backend, the panel network linked both ways with the backend, and the supervisor.
        /// </summary>
        Result DoStartup(MPNetConfig cfgMPNet, string repositoryLocation)
        {
            // An invalid configuration returns before any component is touched, so a later Startup
            // with corrected settings starts from the same state.
            if (!cfgMPNet.IsConfigurationValid())
            {
                return Result.ERROR;
            }
            new NodeConfig(cfgMPNet);
            repm.LoadPanels(repositoryLocation);
            dmh.Initialize();
            // If the network fails to start, the handler initialized just above is shut down again
            // and no supervisor is created, so a following Shutdown returns ERROR.
            if (mpnc.Startup(cfgMPNet) != IntResult.SUCCESS)
            {
                dmh.Shutdown();
                return Result.ERROR;
            }
            // Linking happens only after the network is up. Outgoing messages go to the network's
            // send function, and the network sends back incoming messages, network time for the
            // transfer object's listeners, and transfer results.
            dmh.LinkToMPNet(mpnc.SendMessageFunction);
            mpnc.LinkToBackend(dmh.PassMessageFunction, ittf.PassMPNetTime, dmh.SetTransferResult);
            // The supervisor comes last, after both parts are linked, since its timer calls the
            // tick methods of the network controller and the handler.
            svs = new Supervisor();
            svs.MPNetController = mpnc;
            svs.DeviceMessageHandler = dmh;
            svs.Start();
            return Result.SUCCESS;
        }

        Result DoShutdown()
        {
            // svs is non-null only between a successful DoStartup and the next DoShutdown, so
            // shutting down twice, or without a started system, returns ERROR.
            if (svs == null)
            {
                return Result.ERROR;
            }
            // The supervisor stops first, and Stop waits for a running tick to finish, so no tick
            // calls into the handler or the network while they shut down. The returned result
            // reflects only the network controller's shutdown.
            svs.Stop();
            svs = null;
            dmh.Shutdown();
            return (mpnc.Shutdown() == IntResult.SUCCESS) ? Result.SUCCESS : Result.ERROR;
        }
    }
}
