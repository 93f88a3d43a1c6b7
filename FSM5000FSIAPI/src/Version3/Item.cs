using System;

namespace FSM5000FSIAPI.Version3
{
    /// <summary>
    /// A structure to store information about a Foundation item in the list received from a NETWORK VDS.  An item is a mimic equipment, display screen or operator console.   Every item has a unique System Instance Identifier (SIID), possesses a function type and has a user defined label.
    /// </summary>
    [Serializable]
    public class Item
    {
        /// <summary>
        /// A System Identifier.  It is used as a unique indentifier for every Foundation Item in a given network managed by a FSM 5000 Master Panel. It is comprised of the Net Group Number, Net Node Number, Function Type and SI Number. The three first items together are called an absolute SIID. They represent the path to the item on the Foundation network.
        /// </summary>
        private SIID siid;
        /// <summary>
        /// Foundation item function type This is typically a specific type of data indicator, control point, switch.
        /// </summary>
        private FunctionType functionaltype;
        /// <summary>
        /// The label is a user defined value assigned to the Foundation item from the FSM5000 Configuration Editor
        /// </summary>
        private String label;
        /// <summary>
        /// Used to invalidate this instance.
        /// </summary>
        [NonSerialized]
        private bool invalid;
        /// <summary>
        /// Gets a System Identifier.  It is used as a unique indentifier for every Foundation Item in a given network managed by a FSM 5000 Master Panel. It is comprised of the Net Group Number, Net Node Number, Function Type and SI Number. The three first items together are called an absolute SIID. They represent the path to the item on the Foundation network.
        /// </summary>
        /// <value>The SIID.</value>
        public SIID SIID
        {
            get
            {
                return siid;
            }
        }
        /// <summary>
        /// Gets the foundation item function type. This is typically a specific type of data indicator, control point, switch.
        /// </summary>
        /// <value>The type of the functional.</value>
        public FunctionType FunctionalType
        {
            get
            {
                return functionaltype;
            }
        }
        /// <summary>
        /// Gets the label. The label is a user defined value assigned to the Foundation item from the FSM5000 Configuration Editor
        /// </summary>
        /// <value>The label.</value>
        public String Label
        {
            get
            {
                return label;
            }
        }
        /// <summary>
        /// Gets a value indicating whether validated or not.
        /// </summary>
        /// <value><c>true</c> if validated; otherwise, <c>false</c>.</value>
        public bool Validated
        {
            // This is the inverse of the flag. A new instance reads as validated.
            get { return !invalid; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="siid">The SIID.</param>
        /// <param name="functionaltype">The FunctionType type.</param>
        /// <param name="label">The label.</param>
        public Item(SIID siid, FunctionType functionaltype, String label)
        {
            this.siid = siid;
            this.functionaltype = functionaltype;
            this.label = label;
            invalid = false;
        }

        /// <summary>
        /// Invalidates the Foundation item. This means after invalidating the Foundation item, the item can still be displayed both in the Visual Display and Ladder Diagram Simulator Debugger. However, it will not respond to any operator command and no alarm, however critical, will be raised.
        /// </summary>
        public void Invalidate()
        {
            // Nothing here can clear this flag, so an invalidated item stays invalid.
            invalid = true;
        }
    }
}
