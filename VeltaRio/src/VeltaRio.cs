/*
 * COM class behind IVeltaRio. Register and UnRegister register the assembly with the OPC config
 * tool and import DefaultRegistration.xml, in opposite orders. Shutdown sets the stopping flag,
 * waits on stoppedEvent until ServiceWorkerThread exits, then shuts down the FSI controller and
 * detaches both trace writers. GetConfig and GetBISOPCConfig build the controller and BIS OPC
 * settings from Config.Config, falling back to defaults when no configuration loads.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using FSM5000FSIAPI.Version4;
using VeltaRio.BISOPC;
using VeltaRio.Config;
using VeltaRio.Trace;
using VeltaRio.TrayServer;


namespace VeltaRio
{
    [Guid("075BBAAF-6666-1661-BBAA-FAAE77BB7200")]
    [ComVisible(true)]
    public partial class VeltaRio: IVeltaRio
    {
        #region Private members

        private IFSM5000FSIController fsi;

        /// <summary>
        /// The Synchronized wrapper serializes writes from several threads into the one
        /// TraceTextWriter.
        /// </summary>
        private TextWriter traceWriter = TextWriter.Synchronized(new TraceTextWriter(TraceServer.Instance));

        private LogFileTextWriter logWriter;
        private bool stopping;
        /// <summary>
        /// The event is manual-reset, so once the worker sets it, any later WaitOne returns at
        /// once.
        /// </summary>
        private ManualResetEvent stoppedEvent = new ManualResetEvent(false);
        private StatusListener statusListener = new StatusListener(TraceServer.Instance);

        #endregion

        #region Public methods
        public uint Register()
        {
            Opc.ConfigTool.DotNetOpcServer.RegisterAssembly(@"");
            Opc.ConfigTool.RegisteredDotNetOpcServer.Import("DefaultRegistration.xml", true);
            Tracer.TraceInfo("FPA5000 is registered.");

            return 0;
        }

        public uint UnRegister()
        {
            Opc.ConfigTool.RegisteredDotNetOpcServer.Import("DefaultRegistration.xml", false);
            Opc.ConfigTool.DotNetOpcServer.UnregisterAssembly(@"");
            Tracer.TraceInfo("FPA5000 is unregistered.");

            return 0;
        }

        public uint Shutdown()
        {
            Tracer.TraceInfo("  stopping service worker thread ... ");
            stopping = true;
            // This returns only after ServiceWorkerThread has seen the flag and set the event. The
            // worker must therefore be running, and the wait can last up to one 2000 ms sleep.
            stoppedEvent.WaitOne();

            Tracer.TraceInfo("  releasing controller ... ");
            // Both writers stay attached while the controller shuts down, and are detached only
            // afterwards.
            fsi.Shutdown();
            fsi.RemoveTraceTextWriter(logWriter);
            fsi.RemoveTraceTextWriter(traceWriter);

            TraceFactory.RemoveTextWriter(logWriter);
            TraceFactory.RemoveTextWriter(traceWriter);

            // The trace writer is closed only after it is removed from both the controller and
            // TraceFactory.
            traceWriter.Close();

            return 0;
        }

        private static string GetRemotingConfigFileName()
        {
            Uri uri = new Uri(typeof(VeltaRio).Assembly.CodeBase);
            return Uri.UnescapeDataString(uri.LocalPath) + ".config";
        }
        #endregion

        #region Private methods
        private void ServiceWorkerThread(Object state)
        {
            while (!stopping)
            {
                // The stopping flag is checked every 2 seconds.
                System.Threading.Thread.Sleep(2000);
            }

            stoppedEvent.Set();
        }

        private FSIConfig GetConfig()
        {
            FSIConfig newConfig = new FSIConfig();
            newConfig.AdvancedFSIConfig = new AdvancedFSIConfig();

            Config.Config config = Config.Config.GetConfig();
            // With no configuration, the returned FSIConfig holds only an empty AdvancedFSIConfig
            // and default values.
            if (config == null)
            {
                Tracer.TraceError("Configuration could not be loaded.");
            }
            else
            {
                string cultureName = config.GlobalConfig.CultureName;
                if (cultureName != null)
                {
                    // A culture name that is not recognised makes the CultureInfo constructor
                    // throw. A null name leaves the thread culture unchanged.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(cultureName);
                    Tracer.TraceInfo("initializing language: " + config.GlobalConfig.CultureName);
                }
                else
                {
                    Tracer.TraceError("Language init failure: cultureName=NULL");
                }
                
                TraceFactory.SetGlobalTraceLevel(config.GlobalConfig.TraceLevel);
                newConfig.RepositoryLocation = config.RepositoryConfig.Location;
                newConfig.MPNetGroup = config.BackendConfig.NetGroupNumber;
                newConfig.MPNetNode = config.BackendConfig.NetNodeNumber;
                newConfig.PNA = config.BackendConfig.PNA;
                newConfig.LocalIPAddress = config.BackendConfig.LocalIPAddress;
                newConfig.TraceLevel = config.GlobalConfig.TraceLevel;
                newConfig.AdvancedFSIConfig.NetstackTraceLevel = config.GlobalConfig.TraceLevelNetstack;
                newConfig.AdvancedFSIConfig.IsIPMulticast = false;
                // In an unchecked context a port above 65535 wraps, so 65536 becomes 0.
                newConfig.AdvancedFSIConfig.PortNumber = (ushort)config.BackendConfig.UDPPort;

                // Uses the first four bytes of LocalIPAddress as dotted decimal; the debug trace
                // below needs at least four elements.
                string localIPAddressString =
                    string.Format("{0}.{1}.{2}.{3}", newConfig.LocalIPAddress[0].ToString(),
                                                    newConfig.LocalIPAddress[1].ToString(),
                                                    newConfig.LocalIPAddress[2].ToString(),
                                                    newConfig.LocalIPAddress[3].ToString());

                Tracer.TraceDebug("NetCfg = (" + newConfig.MPNetGroup.ToString() + ", "
                                + newConfig.MPNetNode.ToString() + ")" +
                                " PNA = " + newConfig.PNA.ToString() +
                                " IP = " + localIPAddressString +
                                " UDPPort = " + newConfig.AdvancedFSIConfig.PortNumber.ToString());
            }

            return newConfig;
        }

        private BISOPCConfig GetBISOPCConfig()
        {
            BISOPCConfig newConfig = new BISOPCConfig();

            Config.Config config = Config.Config.GetConfig();
            if (config == null)
            {
                Tracer.TraceError("Configuration could not be loaded.");
            }
            else
            {
                // With a configuration loaded, both flags come from GlobalConfig. Otherwise the
                // default-constructed BISOPCConfig is returned.
                newConfig = new BISOPCConfig(
                    config.GlobalConfig.BIS600StateConversion, config.GlobalConfig.LanguageIndependentCommand);
            }

            return newConfig;
        }
        #endregion
    }
}
