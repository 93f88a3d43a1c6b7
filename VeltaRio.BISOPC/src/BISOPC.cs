/*
 * Builds the state-mapper chain and the DevicePresentation that serves the OPC server, then
 * exposes that one DevicePresentation object both as the panel configuration listener and as the
 * state listener. The constructor reads the shared configuration and the mapping files, and
 * SetReceiveCommandCallback passes the caller's callback on to the presentation's command handler.
 */
using FSM5000FSIAPI.Version4;
using System.Reflection;
using System.IO;
using System.Globalization;

namespace VeltaRio.BISOPC
{    
    public class BISOPC
    {
        private const string mappingSchemaFilename = "MappingDefinition//LZ-Mappings-3-0-0.xsd";
        private const string mappingXMLFilename = "MappingDefinition//LZ-Mappings.xml";
        private DevicePresentation devicePresentation;
        private LzMappingManager lzMappingManager;
        private VeltaRio.Config.Config config;

        public IPanelConfigListener PanelConfigListener
        {
            get { return this.devicePresentation; }
        }
        public IStateListener StateListener
        {
            get { return this.devicePresentation; }
        }

        public BISOPC(VeltaRio.OPCServer.IOPCServer opcServer, BISOPCConfig bisopcConfig)
        {
            IStateMapper stateMapper = null;

            // Mapping files are looked up under the folder that holds this assembly, not the
            // working directory; the trailing backslash lets the relative file names be appended
            // directly.
            string localAssemblyDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\";
            config = VeltaRio.Config.Config.GetConfig();
            Resource.Culture = new CultureInfo(config.ConfigModifier.CultureName);

            lzMappingManager = new LzMappingManager(localAssemblyDir + mappingSchemaFilename, localAssemblyDir + mappingXMLFilename);
            // When Init fails, stateMapper stays null and DevicePresentation is built with no
            // mapper.
            if (lzMappingManager.Init())
            {
                stateMapper = lzMappingManager.StateMapper;
                // Wrapping order: DefaultStateMapper around the mapping manager's mapper, then
                // BIS600StateMapper outermost when enabled; DevicePresentation receives the
                // outermost one.
                stateMapper = new DefaultStateMapper(stateMapper);
                if (bisopcConfig.BIS600StateConversion)
                {
                    stateMapper = new BIS600StateMapper(stateMapper);
                }
            }            

            // The static flag is set before DevicePresentation is created, so any command parsing
            // from here on reads it.
            CommandList.IsNameIndependent = bisopcConfig.LanguageIndependentCommand;
            this.devicePresentation = new DevicePresentation(opcServer, stateMapper, bisopcConfig.LanguageIndependentCommand);
        }

        public void SetReceiveCommandCallback(ReceiveCommandFunction rcvCommandCallBack)
        {
            this.devicePresentation.CmdHandler.ReceiveCommandCallBack = rcvCommandCallBack;
        }
    }
}
