/*
 * Reads settings from three registry subkeys (Backend, Repository and Global) under
 * HKEY_LOCAL_MACHINE into one ConfigUnit. Config exposes that ConfigUnit as a lazily created
 * singleton through four interfaces, and all four return the same object. GetConfig must succeed
 * before Save or Clear do anything. Setters on IConfigModifier change only memory until
 * Config.Save writes the values back. Loading fills each missing or unreadable value with the
 * field's current default and writes that default into the registry, so a first run seeds the
 * keys; IsValid checks the in-memory values and is called by neither Load nor Save.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using System.Diagnostics;
using System.Net;

namespace VeltaRio.Config
{
    [CoverageExcludeAttribute]
    public class Config
    {
        /// <summary>
        /// Stays null while no Load has succeeded, so GetConfig tries loading again on every call
        /// until one succeeds.
        /// </summary>
        private static Config config;
        private ConfigUnit configUnit;

        /// <summary>
        /// Read-only view of the same ConfigUnit that ConfigModifier returns, so a change made
        /// through the modifier shows here at once without a reload.
        /// </summary>
        public IBackendConfig BackendConfig 
        { 
            get { return configUnit; } 
        }

        public IRepositoryConfig RepositoryConfig 
        { 
            get { return configUnit; } 
        }

        public IGlobalConfig GlobalConfig 
        { 
            get { return configUnit; } 
        }

        public IConfigModifier ConfigModifier
        {
            get { return configUnit; }
        }

        /// <summary>
        /// Provides a singleton instance containing all configuration data for the FPA PN-4 OPC-Server
        /// </summary>
        private Config() 
        { 
        }
        
        /// <summary>
        /// Provides access to the singleton instance.
        /// </summary>
        /// <returns></returns>
        public static Config GetConfig()
        {
            if (config == null)
            {
                ConfigUnit configunit = new ConfigUnit();
                // When Load returns false, the new ConfigUnit is dropped and config stays null, so
                // GetConfig returns null and callers must handle that.
                if (configunit.Load())
                {
                    config = new Config();
                    config.configUnit = configunit;
                }
            }
            return config;
        }

        /// <summary>
        /// Saves any changes on the configurable variables over a ConfigModifier instance
        /// in the Windows Registry.
        /// </summary>
        /// <returns></returns>
        public static bool Save()
        {
            bool retVal = false;

            // Without an instance from GetConfig there is nothing to save or clear.
            if (config != null && config.configUnit != null)
            {
                // ConfigUnit.Save can return false after writing only some values, because its &&
                // chain stops at the first failed write.
                retVal = config.configUnit.Save();
            }

            return retVal;
        }

        /// <summary>
        /// Clears complete oPC-branch from HKEY_LOCAL_MACHINE/SOFTWARE/Ixdalin in the
        /// Windows Registry.
        /// </summary>
        /// <returns></returns>
        public static bool Clear()
        {
            bool retVal = false;

            if (config != null && config.configUnit != null)
            {
                retVal = config.configUnit.ClearRegistry();
            }

            return retVal;
        }
    }

    [CoverageExcludeAttribute]
    internal class ConfigUnit : IBackendConfig, IRepositoryConfig, IConfigModifier, IGlobalConfig
    {
        private byte pna;
        private uint firstCANBoxSerialNumber;
        private uint secondCANBoxSerialNumber;
        /// <summary>
        /// Always a 4-byte array after construction. LoadIPAddress copies into this array instead
        /// of replacing it, while the setter can swap in an array of any length.
        /// </summary>
        private byte[] localIPAddress = new byte[4];
        /// <summary>
        /// This initializer and the others in this list are the defaults that Load writes into the
        /// registry for any value it cannot read, except the last three fields, which are never
        /// written.
        /// </summary>
        private uint udpPort = 25000;
        private byte netGroupNumber;
        private byte netNodeNumber;
        private string location = "C:\\VeltaRio\\Repository";
        private string cultureName = "";
        private SourceLevels traceLevel = SourceLevels.Information;
        /// <summary>
        /// Load reads this from Global when present but never seeds or saves it, and no interface
        /// offers a setter for it.
        /// </summary>
        private SourceLevels traceLevelNetstack = SourceLevels.Error;
        /// <summary>
        /// Only the stored value 1 makes BIS600StateConversion true, so 0, 2 or a missing value all
        /// read as false. Like the next field, it is read by Load but never written back or saved.
        /// </summary>
        private byte bis600StateConversion = 0;
        /// <summary>
        /// Defaults to 1, so LanguageIndependentCommand reads true when the registry has no such
        /// value.
        /// </summary>
        private byte languageIndependentCommand = 1;

        #region Interface

        public byte PNA
        {
            get { return pna; }
            set { pna = value; }
        }

        public uint FirstCANBoxSerialNumber
        {
            get { return firstCANBoxSerialNumber; }
            set { firstCANBoxSerialNumber = value; }
        }

        public uint SecondCANBoxSerialNumber
        {
            get { return secondCANBoxSerialNumber; }
            set { secondCANBoxSerialNumber = value; }
        }

        /// <summary>
        /// Returns the stored array itself, so a caller writing into it changes the configuration
        /// without going through the setter.
        /// </summary>
        public byte[] LocalIPAddress
        {
            get { return localIPAddress; }
            set { localIPAddress = value; }
        }

        public uint UDPPort
        {
            get { return udpPort; }
            set { udpPort = value; }
        }

        public byte NetGroupNumber
        {
            get { return netGroupNumber; }
            set { netGroupNumber = value; }
        }

        public byte NetNodeNumber
        {
            get { return netNodeNumber; }
            set { netNodeNumber = value; }
        }

        public string Location
        {
            get { return location; }
            set { location = value; }
        }

        public string CultureName
        {
            get { return cultureName; }
            set { cultureName = value; }
        }

        public bool BIS600StateConversion
        {
            get { return bis600StateConversion == 1; }
        }

        public bool LanguageIndependentCommand
        {
            get { return languageIndependentCommand == 1; }
        }

        public SourceLevels TraceLevel
        {
            get { return traceLevel; }
            set { traceLevel = value; }
        }

        public SourceLevels TraceLevelNetstack
        {
            get { return traceLevelNetstack; }
        }
        
        #endregion
        
        /// <summary>
        /// Opens or creates each subkey, and for each value either loads it or writes the current
        /// default back. The method returns true when the Repository or Global subkey could be
        /// opened. Backend values never affect the result, and a failed write-back is ignored.
        /// </summary>
        internal bool Load()
        {
            bool result = false;
            RegistryKey subkey;            
            RegistryKey key = GoToIxdalinKey();

            if (key != null)
            {
                subkey = OpenOrCreateSubKey(key, @"FPA_5000_OPC\Backend");

                // For example, if PNA is absent, pna keeps 0 and 0 is written as a DWORD, so the
                // next Load finds it.
                if (!LoadByteValue(subkey, "PNA", ref pna))
                {
                    SaveByteValue(subkey, "PNA", pna);
                }

                if (!LoadUIntValue(subkey, "CANFirst", ref firstCANBoxSerialNumber))
                {
                    SaveUIntValue(subkey, "CANFirst", firstCANBoxSerialNumber);
                }

                if (!LoadUIntValue(subkey, "CANSecond", ref secondCANBoxSerialNumber))
                {
                    SaveUIntValue(subkey, "CANSecond", secondCANBoxSerialNumber);
                }

                if (!LoadIPAddress(subkey, "LocalIPAddress", ref localIPAddress))
                {
                    SaveIPAddress(subkey, "LocalIPAddress", localIPAddress);
                }

                if (!LoadByteValue(subkey, "GroupNumber", ref netGroupNumber))
                {
                    SaveByteValue(subkey, "GroupNumber", netGroupNumber);
                }

                if (!LoadByteValue(subkey, "NodeNumber", ref netNodeNumber))
                {
                    SaveByteValue(subkey, "NodeNumber", netNodeNumber);
                }

                if (!LoadUIntValue(subkey, "UDPPort", ref udpPort))
                {
                    SaveUIntValue(subkey, "UDPPort", udpPort);
                }

                subkey = OpenOrCreateSubKey(key, @"FPA_5000_OPC\Repository");
                
                if (subkey != null)
                {
                    if (!LoadStringValue(subkey, "Location", ref location))
                    {
                        SaveStringValue(subkey, "Location", location);
                    }
                    result = true;
                }

                subkey = OpenOrCreateSubKey(key, @"FPA_5000_OPC\Global");

                if (subkey != null)
                {
                    if (!LoadStringValue(subkey, "CultureName", ref cultureName))
                    {
                        SaveStringValue(subkey, "CultureName", cultureName);
                    }

                    // These two optional values are only read. When they are absent they keep
                    // their defaults and are not added to the key.
                    LoadByteValue(subkey, "BIS600StateConversion", ref bis600StateConversion);
                    LoadByteValue(subkey, "LanguageIndependentCommand", ref languageIndependentCommand);
                    
                    if (!LoadSourceLevelValue(subkey, "TraceLevel", ref traceLevel))
                    {
                        // TraceLevel is stored as the enum name in text, such as "Information",
                        // not as a number.
                        SaveStringValue(subkey, "TraceLevel", traceLevel.ToString());
                    }

                    LoadSourceLevelValue(subkey, "TraceLevelNetstack", ref traceLevelNetstack);                   

                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Registry DWORDs come back as boxed ints, so the value is turned into text and then
        /// parsed. A string value such as "12" loads the same way, while out-of-range text such as
        /// "300" fails the parse and the method returns false.
        /// </summary>
        private bool LoadByteValue(RegistryKey regkey, string name, ref byte value)
        {
            bool result = false;
            object v = regkey.GetValue(name);
            if (v != null)
            {
                result = byte.TryParse(v.ToString(), out value);
            }

            return result;
        }

        private bool LoadUIntValue(RegistryKey regkey, string name, ref uint value)
        {
            bool result = false;
            object v = regkey.GetValue(name); 
            if (v != null)
            {
                result = uint.TryParse(v.ToString(), out value);
            }

            return result;
        }

        private bool LoadStringValue(RegistryKey regkey, string name, ref string value)
        {
            bool result = false;
            object v = regkey.GetValue(name);
            if (v != null)
            {
                value = v.ToString();
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Enum.Parse here is case-sensitive and accepts a member name, a comma-separated list such
        /// as "Error, Warning", or a numeric string. Any other text throws, the catch swallows the
        /// exception, and value stays unchanged.
        /// </summary>
        private bool LoadSourceLevelValue(RegistryKey regkey, string name, ref SourceLevels value)
        {
            bool result = false;
            string outString = "";            
            if (LoadStringValue(regkey, name, ref outString))
            {
                try
                {
                    object parsedLevel = Enum.Parse(typeof (SourceLevels), outString);
                    
                    if (parsedLevel != null)
                    {
                        value = (SourceLevels)parsedLevel;
                        result = true;
                    }
                }
                catch 
                {
                }
            }
            return result;
        }

        private bool LoadIPAddress(RegistryKey regkey, string name, ref byte[] ipAddress)
        {
            bool result = false;
            object v = regkey.GetValue(name);
            
            if (v != null)
            {
                string[] byteStrings = v.ToString().Split('.');
                
                if (byteStrings.Length == 4)
                {
                    byte[] bytes = new byte[4];
                    for (int i = 0; i < 4; ++i)
                    {
                        if (!byte.TryParse(byteStrings[i], out bytes[i]))
                        {
                            return false;
                        }
                    }
                    // Copies into the existing array, so ipAddress must hold at least four bytes.
                    bytes.CopyTo(ipAddress, 0);
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Checks the layout using read-only OpenSubKey calls, so nothing is created below the base
        /// key. Backend must hold exactly the seven values Load writes, Repository exactly one, and
        /// Global one or two; any extra value, such as a hand-added entry, makes the method return
        /// false.
        /// </summary>
        internal bool CheckRegistry()
        {
            RegistryKey subkey;
            string[] names;
            RegistryKey key = GoToIxdalinKey();
            if (key == null)
            {
                return false;
            }
            subkey = key.OpenSubKey(@"FPA_5000_OPC\Backend");
            if (subkey == null)
            {
                return false;
            }
            names = subkey.GetValueNames();
            if (names.Length != 7)
            {
                return false;
            }
            subkey = key.OpenSubKey(@"FPA_5000_OPC\Repository");
            if (subkey == null)
            {
                return false;
            }
            names = subkey.GetValueNames();
            if (names.Length != 1)
            {
                return false;
            }
            subkey = key.OpenSubKey(@"FPA_5000_OPC\Global");
            if (subkey == null)
            {
                return false;
            }
            names = subkey.GetValueNames();
            if (names.Length < 1 || names.Length > 2)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens the subkey writable so that later SetValue calls work. CreateSubKey builds every
        /// missing level of a nested path such as "A\B" in one call.
        /// </summary>
        internal RegistryKey OpenOrCreateSubKey(RegistryKey key, string subKey)
        {
            RegistryKey regKey = key.OpenSubKey(subKey, true);
            if (regKey == null)
            {
                regKey = key.CreateSubKey(subKey);
            }
            return regKey;
        }

        internal RegistryKey GoToIxdalinKey()
        {
            // Load, Save, CheckRegistry and ClearRegistry all start here, so each of them creates
            // this base key if it is absent.
            return OpenOrCreateSubKey(Registry.LocalMachine, @"Software\Ixdalin");           
        }
       
        /// <summary>
        /// Writes every value Load seeds, but not the optional Global ones. Because the &amp;&amp;
        /// chain stops at the first failed write, a 3-byte LocalIPAddress, which IPAddress rejects,
        /// leaves GroupNumber, NodeNumber, UDPPort, Location, CultureName and TraceLevel unwritten
        /// and makes the method return false.
        /// </summary>
        internal bool Save()
        {
            bool result = false;
            RegistryKey subkey;
            RegistryKey key = GoToIxdalinKey();
            if (key != null)
            {
                subkey = OpenOrCreateSubKey(key, @"FPA_5000_OPC\Backend");
                if (subkey != null)
                {
                    result = SaveByteValue(subkey, "PNA", pna);
                    result = result && SaveUIntValue(subkey, "CANFirst", firstCANBoxSerialNumber);
                    result = result && SaveUIntValue(subkey, "CANSecond", secondCANBoxSerialNumber);
                    result = result && SaveIPAddress(subkey, "LocalIPAddress", localIPAddress);
                    result = result && SaveByteValue(subkey, "GroupNumber", netGroupNumber);
                    result = result && SaveByteValue(subkey, "NodeNumber", netNodeNumber);
                    result = result && SaveUIntValue(subkey, "UDPPort", udpPort);
                }

                subkey = OpenOrCreateSubKey(key, @"FPA_5000_OPC\Repository");
                if (subkey != null)
                {
                    result = result && SaveStringValue(subkey, "Location", location);
                }

                subkey = OpenOrCreateSubKey(key, @"FPA_5000_OPC\Global");
                if (subkey != null)
                {
                    result = result && SaveStringValue(subkey, "CultureName", cultureName);
                    result = result && SaveStringValue(subkey, "TraceLevel", traceLevel.ToString());
                }
            }

            return result;
        }

        private bool SaveByteValue(RegistryKey regkey, string name, byte value)
        {
            bool result = false;
            try
            {
                // The byte is widened to a DWORD, and LoadByteValue reads it back through its text
                // form.
                regkey.SetValue(name, value, RegistryValueKind.DWord);
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        private bool SaveUIntValue(RegistryKey regkey, string name, uint value)
        {
            bool result = false;
            try
            {
                regkey.SetValue(name, value, RegistryValueKind.DWord);
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        private bool SaveStringValue(RegistryKey regkey, string name, string value)
        {
            bool result = false;
            try
            {
                regkey.SetValue(name, value, RegistryValueKind.String);
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        private bool SaveIPAddress(RegistryKey regkey, string name, byte[] value)
        {
            bool result = false;
            try
            {
                // IPAddress accepts a 4-byte (IPv4) or 16-byte (IPv6) array and throws for other
                // lengths; the catch turns that into false.
                IPAddress ip = new IPAddress(value);
                regkey.SetValue(name, ip.ToString(), RegistryValueKind.String);
                result = true;
            }
            catch    
            {
                result = false;
            }
            return result;
        }
        internal bool ClearRegistry()
        {
            bool result = true;
            RegistryKey key = GoToIxdalinKey();
            try
            {
                // Removes the whole FPA_5000_OPC tree, including values Save never writes. It
                // throws, and so returns false, if the tree is already gone. The Ixdalin key
                // itself is kept, or created by GoToIxdalinKey.
                key.DeleteSubKeyTree("FPA_5000_OPC");
            }
            catch
            {
                result = false;
            }
            return result;
        }
       
        public bool IsValid()
        {
            if (pna == 0)
            {
                return false;
            }
            if (localIPAddress.Length != 4 || localIPAddress[0] == 0 || localIPAddress[0] == 255)
            {
                return false;
            }
            if (netGroupNumber == 0)
            {
                return false;
            }
            if (netNodeNumber == 0)
            {
                return false;
            }
            if (udpPort == 0)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Read-only backend settings. ConfigUnit implements this together with the other three
    /// interfaces.
    /// </summary>
    public interface IBackendConfig
    {
        byte PNA { get; }
        uint FirstCANBoxSerialNumber { get; }
        uint SecondCANBoxSerialNumber { get; }
        byte[] LocalIPAddress { get; }
        uint UDPPort { get; }
        byte NetGroupNumber { get; }
        byte NetNodeNumber { get; }
    }

    /// <summary>
    /// The only interface with setters for the backend, repository and culture settings. Values set
    /// here stay in memory until Config.Save writes them.
    /// </summary>
    public interface IConfigModifier
    {
        byte PNA { get; set; }
        uint FirstCANBoxSerialNumber { get; set; }
        uint SecondCANBoxSerialNumber { get; set; }
        byte[] LocalIPAddress { get; set; }
        uint UDPPort { get; set; }
        byte NetGroupNumber { get; set; }
        byte NetNodeNumber { get; set; }
        string Location { get; set; }
        string CultureName { get; set; }
        SourceLevels TraceLevel { get; set; }

        bool IsValid();
    }

    public interface IRepositoryConfig
    {
        string Location { get; }
    }

    /// <summary>
    /// TraceLevel is also settable here, so it can change without the modifier.
    /// BIS600StateConversion, LanguageIndependentCommand and TraceLevelNetstack have no setter in
    /// any of these interfaces.
    /// </summary>
    public interface IGlobalConfig
    {
        string CultureName { get; }
        bool BIS600StateConversion { get; }
        bool LanguageIndependentCommand { get; }
        SourceLevels TraceLevel { get; set; }
        SourceLevels TraceLevelNetstack { get; }
    }
}
