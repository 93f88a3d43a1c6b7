namespace VeltaRio.BISOPC
{
    /// <summary>
    /// Manages the general detector type of a BIS system
    /// </summary>
    internal class GeneralDetectorType : DetectorType
    {
        #region Parameter

        /// <summary>
        /// This is an id before the offset is added, so the resulting property name is 9999 plus
        /// 5001, which is 15000.
        /// </summary>
        static private int typeIDGeneralDetector = 9999;
        private const string descriptionGeneralDetector = "General Detector";
        /// <summary>
        /// The predefined type here is a literal string; it is not the description text.
        /// </summary>
        private const string xmlCommandStringGeneralDetector =
"<nsPV:Commands PredefinedType=\"Allgemeiner Melder\"\n" +
"  xmlns:nsPV=\"file:///S3K/Proxyverwalter\">\n" +
"</nsPV:Commands>";
        #endregion

        #region Public methods

        /// <summary>
        /// Constructor
        /// </summary>
        public GeneralDetectorType()
        {
            // The base setters are used because this class hides ID and XMLCommandString with
            // read-only versions.
            base.XMLCommandString = xmlCommandStringGeneralDetector;
            base.ID = typeIDGeneralDetector;
            base.Description = descriptionGeneralDetector;
        }

        /// <summary>
        /// Get detector type id
        /// </summary>
        static public int TypeID
        {
            get
            {
                return typeIDGeneralDetector;
            }
        }

        /// <summary>
        /// Get detector type id
        /// </summary>
        public int ID
        {
            get
            {
                return base.ID;
            }
        }

        /// <summary>
        /// Get XML command string object
        /// </summary>
        public string XMLCommandString
        {
            get
            {
                return base.XMLCommandString;
            }
        }

        #endregion
    }

}
