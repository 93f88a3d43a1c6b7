using System;

namespace FSM5000FSIAPI.Version3
{
    /// <summary>
    /// A structure used by PanelCommand to store information about a foundation item command parameter. 
    /// 
    /// Both a PanelCommandParameter and a PanelCommand are Operator commands.
    /// </summary>
    [Serializable]
    public class PanelCommandParameter
    {
        /// <summary>
        /// A user defined string that identifies the Item Command Parameter e.g. increment amount, Set Value, TargetStep.
        /// </summary>
        private String name;
        /// <summary>
        /// Value passed into the parameter. Can be an System.Integer, System.Float, System.String or System.Boolean object.
        /// </summary>
        private object value;

        /// <summary>
        /// Gets a user defined string that identifies the Item Command Parameter e.g. increment amount, Set Value, TargetStep.
        /// </summary>
        /// <value>The name.</value>
        public String Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// Gets value passed into the parameter. Can be an System.Integer, System.Float, System.String or System.Boolean object.
        /// </summary>
        /// <value>The value.</value>
        public Object Value
        {
            get
            {
                return value;
            }
        }

        /// <summary>
        /// Gets the type of the value.
        /// </summary>
        /// <value>The type of the value.</value>
        public String ValueType
        {
            get
            {
                // Throws when the value is null. For example, an int value gives "System.Int32".
                return value.GetType().ToString();
            }

        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">A user defined string that identifies the Item Command Parameter e.g. increment amount, Set Value, TargetStep.</param>
        /// <param name="value">Value passed into the parameter. Can be an System.Integer, System.Float, System.String or System.Boolean object.</param>
        public PanelCommandParameter(String name, object value)
        {
            this.name = name;
            this.value = value;
        }
    }
}
