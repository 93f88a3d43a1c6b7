namespace VeltaRio.BISOPC
{
    /// <summary>
    /// Manages BIS generall detector properties.
    /// </summary>
    public class GeneralDetector : BISItem 
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public GeneralDetector()
        {
            // inherited general detector attributes
            DetectorShortText = "General Detector";
            Hierarchy = BISItem.HierarchyLevel.Detector;

            // specific general detector attributes
            base.DetectorTypeID = GeneralDetectorType.TypeID;
    }

        #region Public methods

        /// <summary>
        /// detector type id 
        /// </summary>
        public int DetectorTypeID
        {
            get
            {
                return base.DetectorTypeID;
            }
        }

        #endregion
    }
}
