using VeltaRio.OPCServer;

namespace VeltaRio.BISOPC
{
    /// <summary>
    /// Generic management class for BIS detector types of a BIS system.
    /// </summary>
    internal class DetectorType : DeviceItemProperty
    {
        #region Parameter

        /// <summary>
        /// The name of a type is its id plus this offset; for example, id 1 becomes "5002" and
        /// "5002" parses back to 1.
        /// </summary>
        static private int typeIDOffset = 5001;
        private CommandList commands;
        private const string xmlCommandStringEmpty = "<nsPV:Commands xmlns:nsPV=\"file:///S3K/Proxyverwalter\"></nsPV:Commands>";

        #endregion

        /// <summary>
        /// translate name of the detector type to numeric value
        /// </summary>
        /// <param name="name">name of the detector type</param>
        /// <returns> detector type represented as integer    </returns>
        private int IDFromName(string name)
        {
            // A name that is not numeric throws FormatException.
            return int.Parse(name) - typeIDOffset;
        }

        /// <summary>
        /// get name of integer representation
        /// </summary>
        /// <param name="id">detector type id</param>

        private string NameFromID(int id)
        {
            return (id + typeIDOffset).ToString();
        }

        #region Public methods

        /// <summary>
        /// Constructor
        /// </summary>
        public DetectorType()
        {
            // The parameterless form leaves the command list null; only XMLCommandString is set.
            XMLCommandString = xmlCommandStringEmpty;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="id">detector type</param>
        /// <param name="description">description</param>
        /// <param name="commands">command list</param>
        public DetectorType(int id, string description, CommandList  commands)
        {
            base.Name = NameFromID(id); 
            base.Description = description;
            // The XML is generated once here, so later changes to the command list do not update
            // Value.
            base.Value = commands.GenerateXML();
            this.commands = commands;
        }

        /// <summary>
        /// Get offset between Input and API function type
        /// </summary>
        static public int TypeIDOffset
        {
            get
            {
                return typeIDOffset;
            }
        }

        public CommandList Commands
        {
            get
            {
                return commands;
            }
        }

        /// <summary>
        /// Get detector type id or set it
        /// </summary>
        public int ID
        {
            get
            {
                return IDFromName(Name);
            }
            set
            {
                base.Name = NameFromID(value);
            }
        }

        /// <summary>
        /// Get detector type id name
        /// </summary>
        public string Name
        {
            get
            {
                return base.Name;
            }
        }
        /// <summary>
        /// Get or set XML commandn string object
        /// </summary>
        public string XMLCommandString
        {
            get
            {
                return base.Value;
            }
            set
            {
                base.Value = value;
            }
        }
        #endregion
    }
}
