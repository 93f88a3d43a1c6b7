using System.Runtime.Remoting;
using System.Threading;
using FSM5000FSIAPI.Version4;
using FSM5000FSILoader;
using VeltaRio.BISOPC;
using VeltaRio.Trace;

namespace VeltaRio
{
    public partial class VeltaRio
    {
        /// <summary>
        /// The remoting configuration can be read once per process.
        /// </summary>
        private static bool trayServerPublished;

        private readonly OPCServer.OPCServer opcServer = new OPCServer.OPCServer();

        private BISOPC.BISOPC bisopc;

        /// <summary>
        /// The address space the OPC host serves.
        /// </summary>
        public OPCServer.OPCServer OPCServer
        {
            get { return opcServer; }
        }

        /// <summary>
        /// Starts the trace and log writers, publishes the tray server, loads the FSI library
        /// through the loader, presents its panels in the OPC address space and starts it on the
        /// panel network. Returns the FSI's Result as a number, 0 on success.
        /// </summary>
        public uint Startup()
        {
            logWriter = new LogFileTextWriter("VeltaRio", 1024);
            TraceFactory.AddTextWriter(logWriter);
            TraceFactory.AddTextWriter(traceWriter);
            if (!trayServerPublished)
            {
                RemotingConfiguration.Configure(GetRemotingConfigFileName(), false);
                trayServerPublished = true;
            }

            FSIConfig fsiConfig = GetConfig();
            IFSM5000FSIAPILoader loader = new FSIBase().GetAPILoader("4");
            fsi = (IFSM5000FSIController)loader.Load(loader.GetPreferedLibraryVersion(), false);
            Tracer.TraceInfo("FSI library " + fsi.GetVersion() + " loaded.");
            fsi.AddTraceTextWriter(logWriter);
            fsi.AddTraceTextWriter(traceWriter);
            fsi.SetTraceLevel(fsiConfig.TraceLevel);

            bisopc = new BISOPC.BISOPC(opcServer, GetBISOPCConfig());
            bisopc.SetReceiveCommandCallback(fsi.ReceiveCommand);
            fsi.AddListener(bisopc.PanelConfigListener);
            fsi.AddListener(bisopc.StateListener);
            fsi.AddListener(statusListener);
            Result result = fsi.Startup(fsiConfig);
            Tracer.TraceInfo("FSI startup: " + result);

            ThreadPool.QueueUserWorkItem(ServiceWorkerThread);
            return (uint)result;
        }
    }
}
