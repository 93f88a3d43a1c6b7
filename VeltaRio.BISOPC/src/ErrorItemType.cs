namespace VeltaRio.BISOPC
{
    /// <summary>
    /// Managing error detector types
    /// </summary>
    internal class ErrorItemType : DetectorType
    {
        /// <summary>
        /// This is never assigned, so it stays 0 and the error type name becomes "5001".
        /// </summary>
        static int typeIDErrorItem;
        private const string descriptionErrorItem = "Error";
        private const string xmlCommandStringErrorItem = 
"<nsPV:Commands PredefinedType=\"Error\"\n" +
"  xmlns:nsPV=\"file:///S3K/Proxyverwalter\">\n" +
"</nsPV:Commands>";

        #region Public methods

        /// <summary>
        /// Constructor
        /// </summary>
        public ErrorItemType()
        {
            base.XMLCommandString = xmlCommandStringErrorItem;
            // The id is set after XMLCommandString; both go through the hidden base setters.
            base.ID = typeIDErrorItem;
            base.Description = descriptionErrorItem;
        }

        /// <summary>
        /// Get detector type id
        /// </summary>
        static public int TypeID
        {
            get
            {
                return typeIDErrorItem;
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
        /// Get XML commandn string object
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
