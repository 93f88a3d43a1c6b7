using System;

namespace FSM5000FSIAPI.Version3
{
    /// <summary>
    /// A structure used by ItemTypeCommand which defines a user defined parameter sent with the operator command.
    /// </summary>
    [Serializable]
    public class ItemTypeCommandParameter
    {
        #region private variables
        /// <summary>
        /// A user defined string that identifies the Item Command Parameter e.g. increment amount, Set Value, TargetStep.
        /// </summary>
        private String name;
        /// <summary>
        /// A user defined string that identifies the Item Command Parameter name as it would appear on a user interface e.g. Inc, Dec, SetAUTO, SetESD, ResetESD
        /// </summary>
        private String displayName;
        /// <summary>
        /// User defined description of the command usage and limitations. Used to describe floating point and integer command limitations
        /// </summary>
        private String description;
        /// <summary>
        /// Native type of the command parameter, can be Integer, Float or String.
        /// </summary>
        private String valueType;
        /// <summary>
        /// Minimum value of the command parameter.
        /// </summary>
        private String minValue;
        /// <summary>
        /// Maximum value of the command parameter.
        /// </summary>
        private String maxValue;
        #endregion

        /// <summary>
        /// Gets the name. A user defined string that identifies the Item Command Parameter e.g. increment amount, Set Value, TargetStep.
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
        /// Gets the display name. 
        /// </summary>
        /// <value>A user defined string that identifies the Item Command Parameter name as it would appear on a user interface e.g. Inc, Dec, SetAUTO, SetESD, ResetESD</value>
        public String DisplayName
        {
            get
            {
                return displayName;
            }
        }
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>User defined description of the command usage and limitations. Used to describe floating point and integer command limitations</value>
        public String Description
        {
            get
            {
                return description;
            }
        }
        /// <summary>
        /// Gets the type of the value. Native type of the command parameter, can be Integer, Float or String.
        /// </summary>
        /// <value>The type of the value.</value>
        public String ValueType
        {
            get
            {
                return valueType;
            }
        }
        /// <summary>
        /// Gets the minimum value. Minimum value of the command parameter.
        /// </summary>
        /// <value>The minimum value.</value>
        public String MinValue
        {
            get
            {
                return minValue;
            }
        }
        /// <summary>
        /// Gets the maximum value. Maximum value of the command parameter.
        /// </summary>
        /// <value>The maximum value.</value>
        public String MaxValue
        {
            get
            {
                return maxValue;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">A user defined string that identifies the Item Command Parameter e.g. increment amount, Set Value, TargetStep.</param>
        /// <param name="displayname">A user defined string that identifies the Item Command Parameter name as it would appear on a user interface e.g. Inc, Dec, SetAUTO, SetESD, ResetESD</param>
        /// <param name="description">User defined description of the command usage and limitations.  Used to describe floating point and integer command limitations</param>
        /// <param name="valuetype">Native type of the command parameter, can be Integer, Float or String.</param>
        /// <param name="minvalue">Minimum value of the command parameter.</param>
        /// <param name="maxvalue">Maximum value of the command parameter.</param>
        public ItemTypeCommandParameter( String name, String displayname, String description, String valuetype, String minvalue, String maxvalue)
        {
            // All bounds and the value type are plain strings stored as given, and nothing here
            // checks or parses them.
            this.name = name;
            this.displayName = displayname;
            this.description = description;
            this.valueType = valuetype;
            this.minValue = minvalue;
            this.maxValue = maxvalue;
        }
    }
}
