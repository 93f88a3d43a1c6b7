using System;

namespace FSM5000FSIAPI.Version4
{
    /// <summary>
    /// SI information based on the monitoring data.
    /// This item is used by the GUI to display
    /// property information to the user and by the
    /// device agent to support proxy operations
    /// </summary>
    [Serializable]
    public class Item
    {
        private SIID siid;
        private FunctionType functionaltype;
        private String label;

        /// <summary>
        /// The invalid mark is not serialized, so a deserialized copy always reports itself as
        /// validated.
        /// </summary>
        [NonSerialized]
        private bool invalid = false;

        public SIID SIID { get { return siid; } }
        public FunctionType FunctionalType { get { return functionaltype; } }
        public String Label { get { return label; } }

        /// <summary>
        /// True until Invalidate is called; there is no way to revalidate the same item.
        /// </summary>
        public bool Validated { get { return !invalid; } }

        public Item(SIID siid, FunctionType functionaltype, String label)
        {
            this.siid = siid;
            this.functionaltype = functionaltype;
            this.label = label;

            invalid = false;
        }

        public void Invalidate()
        {
            invalid = true;
        }
    }
}
