namespace VeltaRio.BISOPC
{
    /// <summary>
    /// Item which contains the information if an OPC server module is running.
    /// </summary>
    public class ErrorItem : BISItem
    {
        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ErrorItem(string path)
        {
            // inherited error item attributes
            DetectorShortText = "Error";
            Hierarchy = BISItem.HierarchyLevel.Group;

            // specific error item attributes
            base.DetectorTypeID = ErrorItemType.TypeID;

            // The ".Error" suffix must match the form that GetErrorItemPathOfPanel expects.
            Path = path + ".Error";
            // The flag is set through the base, because the override below ignores every write.
            base.Synchronized = true;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Detector type 
        /// </summary>
        public int DetectorTypeID
        {
            get
            {
                return base.DetectorTypeID;
            }
        }

        /// <summary>
        /// Writes are discarded, so error items always report as synchronized.
        /// </summary>
        public override bool Synchronized
        {
            set
            {
                // hack to overrule this
            }     
        }

        #endregion
    }
}
