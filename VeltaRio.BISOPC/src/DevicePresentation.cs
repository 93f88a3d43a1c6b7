using System;
using System.Collections.Generic;
using System.Linq;

using FSM5000FSIAPI.Version4;
using VeltaRio.OPCServer;
using VeltaRio;
using System.Threading;

namespace VeltaRio.BISOPC
{
    /// <summary>
    /// Represents the connection between BIS view and device.
    /// 
    /// This is the highest state class. It manages a cache which contains all
    /// devices. Every set/remove function is implemented here
    /// </summary>
    internal class DevicePresentation : IPanelConfigListener, IStateListener
    {
        #region Parameter

        private OPCCache opcCache;
        private CMDItem cmdItem;
        private CommandHandler cmdHandler;
        /// <summary>
        /// The internal type id is 1; DetectorType adds its offset to give the property name 5002.
        /// </summary>
        private const int internalFunctionTypeID = 1;
        private string nameOfLicenseProperty;
        public bool isIndependentCommandName;


        #endregion


        /// <summary>
        /// Get command message handler
        /// </summary>
        internal CommandHandler CmdHandler
        {
            get
            {
                return cmdHandler;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="opcServer">OPC server</param>
        /// <param name="lzStateMapper"></param>
        /// <param name="languageIndependentCommandName">independent of language used for display property</param>
        public DevicePresentation(IOPCServer opcServer, IStateMapper  lzStateMapper, bool languageIndependentCommandName)
        {
            opcCache = new OPCCache(opcServer, lzStateMapper);
            cmdItem = new CMDItem();
            cmdHandler = new CommandHandler();
            // Commands written to the command item are forwarded to the handler, so the handler
            // must exist before this line.
            cmdItem.CommandDelegate = new ReceiveXMLCommand(cmdHandler.ReceiveXMLCommand);
            opcCache.AddDeviceItem(cmdItem.Path, cmdItem);
            InitDefaultFunctionTypes();
            nameOfLicenseProperty = Resource.OPCServerLicense;
            isIndependentCommandName =  languageIndependentCommandName;
        }

        #region Private methods

        /// <summary>
        /// Delete an item from the cache
        /// </summary>
        /// <param name="deviceItem">Item to delete</param>
        private void InvalidateDeviceItem(DeviceItem deviceItem)
        {
            // The item is flagged and its value forced to Undefined before removal, so its last
            // published state is Undefined rather than the last real state.
            deviceItem.Invalid = true;
            opcCache.SetDeviceItemValue(deviceItem.Path, SICompoundState.Undefined);
            opcCache.RemoveDeviceItem(deviceItem.Path); 
        }

        /// <summary>
        /// convert device state to area state
        /// </summary>
        /// <param name="panelState">device state</param>
        /// <returns>area state</returns>
        static public uint ConvertPanelStateToBISState(SILogicalState panelState)
        {
            // Any panel state other than the two listed maps to 0.
            uint BISState = 0;

            switch (panelState)
            {
                case SILogicalState.OperationalIsolationMode:
                    // OperationalIsolationMode - HeartBeat_OK
                    BISState = 5;
                    break;
                case SILogicalState.FailureIsolationMode:
                    // FailureIsolationMode - HeartBeat_NOK_StartIsolationError
                    BISState = 27;
                    break;
            }

            return BISState;
        }

        /// <summary>
        /// Determines the path of the Error item to which includes panel state with information group/node
        /// </summary>
        /// <param name="groupNr">Panel group</param>
        /// <param name="nodeNr">Panel node</param>
        /// <returns>path of the Error item to which includes panel state with information group/node</returns>
        private string GetErrorItemPathOfPanel(byte groupNr, byte nodeNr)
        {
            // A temporary panel is built only to derive the path, so the path stays identical to
            // the one AddPanel creates.
            Panel panel = new Panel(groupNr, nodeNr);
            ErrorItem item = new ErrorItem(panel.Path);
            return item.Path;
        }

        /// <summary>
        /// AddPanelItem
        /// </summary>
        /// <param name="groupNumber">Group number</param>
        /// <param name="nodeNumber">Node number</param>
        public void AddPanel(byte groupNumber, byte nodeNumber)
        {
            Panel panel;
            ErrorItem item;

            panel = new Panel(groupNumber, nodeNumber);
            item = new ErrorItem(panel.Path);
            // Adding the same panel again keeps the existing error item and its current state.
            if (!opcCache.ContainsKey(item.Path))
            {
                opcCache.AddDeviceItem(item.Path, item);
            }
        }

        /// <summary>
        /// AddSI
        /// </summary>
        /// <param name="address">SIID</param>
        /// <param name="functionType">functionType</param>
        public void AddSI(SIID address, uint functionType, string label)
        {
            SI newItem;
            string path;
            SI oldItem;

            // The API uses 0 for "not available"; shifting by one keeps ids in the form that
            // DetectorType offsets.
            functionType++; // translation from API coding (0 = N/A) to Mp style (5000 = N/A)
            newItem = new SI(address, functionType, label);
            path = SI.CreatePathForAddress(address);
            oldItem = opcCache.GetDeviceItem(path) as SI;
            // A known detector is updated in place so its state and sequence number survive
            // reconfiguration; only descriptive fields are copied.
            if (oldItem != null)
            {
                oldItem.DetectorShortText = newItem.DetectorShortText;
                oldItem.DetectorTypeID = newItem.DetectorTypeID;
                oldItem.Hierarchy = newItem.Hierarchy;
            }
            else
            {
                opcCache.AddDeviceItem(newItem.Path, newItem);
            }
        }

        /// <summary>
        /// RemovePanel
        /// </summary>
        /// <param name="groupNumber">Group number</param>
        /// <param name="nodeNumber">Node number</param>
        public void RemovePanel(byte groupNumber, byte nodeNumber)
        {
            // Keys are copied first because InvalidateDeviceItem removes entries from the cache
            // inside the loop.
            String[] allKeys =  new String[opcCache.Count];
            opcCache.Keys.CopyTo(allKeys, 0);
            // The trailing dot keeps panel 1-1 from also matching keys of 1-10 or 1-11.
            String expectedPanelPath = Panel.PanelTitle + " " + groupNumber.ToString() + "-" + nodeNumber.ToString() + ".";
            foreach (string s in allKeys.Where(e=>e.StartsWith(expectedPanelPath)).ToArray())
            {
                if (opcCache[s] is DeviceItem)
                {
                    DeviceItem deviceItem = (DeviceItem)(opcCache[s]);
                    InvalidateDeviceItem(deviceItem);
                }
            }
        }

        /// <summary>
        /// RemoveSI
        /// </summary>
        /// <param name="address">SIID</param>
        public void RemoveSI(SIID address)
        {
            string path = SI.CreatePathForAddress(address);
            DeviceItem deviceItem = opcCache.GetDeviceItem(path);
            if (deviceItem != null)
            {            
                InvalidateDeviceItem(deviceItem);
            }
        }

        public void InitDefaultFunctionTypes()
        {
            DetectorType internalType;
            internalType = new DetectorType(internalFunctionTypeID, "Internal", new CommandList());
            cmdItem.AddProperty(internalType);
        }


        public void  SetFunctionalType(uint functionType, string functionTypeDescription, ItemTypeCommand[] commandDefinitions) 
         {
            CommandList commandList = new CommandList();
            // The same +1 shift as in AddSI, so the type ids and the detector type ids match.
            functionType++; // translation from API coding (0 = N/A) to Mp style (5000 = N/A)
            if (commandDefinitions != null)
            {
                foreach (ItemTypeCommand c in commandDefinitions)
                {
                   // With language-independent names the display property gets the display name;
                   // otherwise both hold the internal name.
                   Command cmd = new Command(c.Id, c.Name, isIndependentCommandName? c.DisplayName : c.Name, c.Description);
                    cmd.OPCServerClass = "";
                    foreach (ItemTypeCommandParameter p in c.ItemTypeCommandParameters)
                    {
                        CommandParameter commandParameter = new CommandParameter();
                        commandParameter.Name = p.Name;
                        commandParameter.DisplayName = p.DisplayName;
                        commandParameter.Description = p.Description;
                        commandParameter.ValueType = p.ValueType;
                        commandParameter.MinRange = p.MinValue;
                        commandParameter.MaxRange = p.MaxValue;
                        cmd.Parameters.Add(commandParameter);
                    }
                    commandList.Add(cmd);

                }
            }
            Trace.Tracer.TraceDebug(functionType.ToString() + " " + functionTypeDescription);
            DetectorType detectorType = new DetectorType((int)functionType, functionTypeDescription, commandList);
            cmdItem.AddProperty(detectorType);
        }

        

        /// <summary>
        /// Sets the state of the object defined by its address
        /// </summary>
        /// <param name="address">The address of the object</param>
        /// <param name="state">The state value from enumeration CMP_StatusLabelType including indexfix</param>
        public void SetSIState(SIID address, SICompoundState state, SeedSequenceNumber sequenceNumber, DateTime timeStamp)
         {
               opcCache.SetDeviceItemValue(address, state, sequenceNumber, timeStamp);
         }

        /// <summary>
        /// Sets the state of the panel defined by its address
        /// </summary>
        /// <param name="address">The address of the Panel</param>
        /// <param name="state">The state value from enumeration CMP_StatusLabelType including indexfix</param>
        public  void SetPanelState(byte groupNumber, byte nodeNumber, SILogicalState panelState, DateTime timeStamp)
        {
            // Any state other than operational isolation resets all items before the panel state
            // is written.
            if (panelState != SILogicalState.OperationalIsolationMode)
            {
                opcCache.ResetItems();
            }

            uint BISState = ConvertPanelStateToBISState(panelState);
            
            string ErrorItemPath = GetErrorItemPathOfPanel(groupNumber, nodeNumber);

            // The managed-system code is cast through byte into the compound-state type; codes
            // above 255 would be truncated.
            opcCache.SetDeviceItemValue(ErrorItemPath, (SICompoundState)((byte)BISState), timeStamp);
        }

        /// <summary>
        /// Sets the time difference between MpNet and Windows system.
        /// </summary> 
        /// <param name="deltaNetTime">The time difference between MpNet and Windows system</param>
        public  void SetDeltaNetTime(TimeSpan deltaNetTime)
		{
            opcCache.DeltaTime = deltaNetTime;
            Trace.Tracer.TraceDebug("UTC time is " + DateTime.Now.ToUniversalTime().ToString());
            Trace.Tracer.TraceDebug("Local time is " + DateTime.Now.ToLocalTime().ToString());
            Trace.Tracer.TraceDebug("Delta Net time (= UTC-MPNetTime) is " + deltaNetTime.ToString());
        }

    
        private void AddLicence(Item devItem)
        {
            // The licence item path is the property name itself, so only one licence item exists
            // whatever panel reports it.
            string opcPath = PropertyNameToPath(nameOfLicenseProperty);
            if (opcCache.GetDeviceItem(opcPath) == null)
            {
                // create the new license item
                BISItem licenseItem = new BISItem();
                licenseItem.Path = opcPath;
                licenseItem.DetectorShortText = nameOfLicenseProperty;
                licenseItem.DetectorTypeID = (int)devItem.FunctionalType + 1;
                licenseItem.Hierarchy = BISItem.HierarchyLevel.Group;
                // put it in the cache
                opcCache.AddDeviceItem(opcPath, licenseItem);
                // set its first state
                opcCache.SetDeviceItemValue(opcPath, SICompoundState.OperativeSystemDiscordant);
            }
        }




        private void AddProperty(string name)
        {
            string opcPath = PropertyNameToPath(name);
            if (opcCache.GetDeviceItem(opcPath) == null)
            {
                // create the new property item
                BISItem prop = new BISItem();
                prop.Path = opcPath;
                prop.DetectorShortText = name;
                prop.DetectorTypeID = internalFunctionTypeID;
                prop.Hierarchy = BISItem.HierarchyLevel.Group;
                // put it in the cache
                opcCache.AddDeviceItem(opcPath, prop);
            }
        }
        /// <summary>
        /// Transform the name of a System physical property in the  proper path name for the OPC Device
        /// </summary>
        /// <param name="name">name of OPC property</param>
        /// <returns>path converted name</returns>
        
        private string PropertyNameToPath(string name)
        {
          // Mp OPC server requires  path where siid was located. Currently we don't know where properties are.
          return string.Format("{0}", name);
      }

        #endregion

        #region IPanelConfigListener Members
        
        /// <summary>
        /// SetItemType
        /// </summary>
        /// <param name="devItemType"></param>
        public void SetItemType(ItemType devItemType)
        {
            SetFunctionalType((uint)devItemType.FunctionalType,  devItemType.Description, devItemType.ItemTypeCommands);
        }

        /// <summary>
        /// Sets an item to a value
        /// </summary>
        /// <param name="devItem">the Item to set</param>
        /// 
        public void SetItem(Item devItem)
        {
            
             if (ItemIsLicence(devItem.SIID))
             {
                 AddLicence(devItem);
             }
             else if (ItemIsPanel(devItem.SIID))
             {
                 AddPanel(devItem.SIID.NetGroupNbr, devItem.SIID.NetNodeNbr);
             }
             else
             {
                 AddSI(devItem.SIID, (uint)devItem.FunctionalType, devItem.Label);
             }
             // The null-conditional operator means an item without a SIID still prints a line
             // here, although the branches above would already have failed on it.
             System.Console.WriteLine("Item " + devItem.SIID?.ToString());
        }

        /// <summary>
        /// RemoveItem
        /// </summary>
        /// <param name="address"></param>
         public void RemoveItem(SIID address)
        {
            if (ItemIsLicence(address))
            {
                // Looks up by property name, which works because PropertyNameToPath returns the
                // name unchanged.
                DeviceItem licenseItem = opcCache.GetDeviceItem(nameOfLicenseProperty);
                if (licenseItem != null) 
                {
                    InvalidateDeviceItem(licenseItem);
                }
            }
            else if (ItemIsPanel(address))
            {
                RemovePanel(address.NetGroupNbr,  address.NetNodeNbr);
            }
            else
            {
                RemoveSI(address);
            }
        }
   
         #endregion

        #region IStateListener Members
 
         /// <summary>
        /// SetItemState
        /// </summary>
        /// <param name="devItemState"></param>
        public void SetItemState(ItemState devItemState)
        {
            if (ItemIsLicence(devItemState.SIID))
            {
                opcCache.SetDeviceItemValue(nameOfLicenseProperty,  devItemState.CompoundState, devItemState.TimeStamp);
                if (devItemState.LogicalState == SILogicalState.NoSystemLicence)
                {
                    // The reset runs on the thread pool, so this state callback does not block
                    // while every item is rewritten.
                    ThreadPool.QueueUserWorkItem(OnMissingLicence);
                }
            }
            else if (ItemIsPanel(devItemState.SIID))
            {
                SetPanelState(devItemState.SIID.NetGroupNbr, devItemState.SIID.NetNodeNbr, devItemState.LogicalState, devItemState.TimeStamp);
            }
            else
            {
                SetSIState(devItemState.SIID, devItemState.CompoundState, devItemState.SequenceNumber, devItemState.TimeStamp);
            }
        }
 
         public void SetMPNetTime(System.DateTime mpNetTime)
        {
            Trace.Tracer.TraceInfo("MP net time is " + mpNetTime.ToString());
            DateTime utcNow = DateTime.UtcNow;
            // The delta is positive when network time lags UTC; for example, UTC 12:00:05 minus
            // net time 12:00:00 gives +5 s.
            SetDeltaNetTime(utcNow - mpNetTime);
        }
 
         #endregion

        private bool ItemIsLicence(SIID siid)
        {
            // Only SI number 0 of the licence type counts as the licence item; other numbers fall
            // through to the detector branch.
            return siid.SIType == SIType.Licence && siid.SINumber == 0;
        }
        private bool ItemIsPanel(SIID siid)
        {
            return siid.SIType == SIType.Panel && siid.SINumber == 0;
        }

        /// <summary>
        /// Resets the device values if the license is missing/invalidated.
        /// Local method for non-blocking background execution.
        /// </summary>
        /// <param name="stateInfo"></param>
        internal void OnMissingLicence(Object stateInfo)
        {
            foreach (DeviceItem item in opcCache.Values)
            {
                // Items left alone are the licence itself, panel error items and the command item;
                // all others become Undefined.
                if (item.Path != nameOfLicenseProperty && !(item is ErrorItem) && !(item is CMDItem))
                {
                    opcCache.SetDeviceItemValue(item.Path, SICompoundState.Undefined);
                }
            }
        }
    }
}
