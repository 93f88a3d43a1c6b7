/*
 * Serializable, read-only description of one command parameter, set entirely by the constructor.
 * The value type and the minimum and maximum limits are kept as strings exactly as given. Nothing
 * here parses them or checks that the minimum lies below the maximum.
 */
using System;

namespace FSM5000FSIAPI.Version4
{
    [Serializable]
    public class ItemTypeCommandParameter
    {
        private String name;
        private String displayName;
        private String description;
        private String valueType;
        private String minValue;
        private String maxValue;

        public String Name { get { return name; } }
        public String DisplayName { get { return displayName; } }
        public String Description { get { return description; } }
        public String ValueType { get { return valueType; } }
        public String MinValue { get { return minValue; } }
        public String MaxValue { get { return maxValue; } }

        /// <summary>
        /// Every argument is stored as given, including null.
        /// </summary>
        public ItemTypeCommandParameter(String name, String displayname, String description, String valuetype, String minvalue, String maxvalue)
        {
            this.name = name;
            this.displayName = displayname;
            this.description = description;
            this.valueType = valuetype;
            this.minValue = minvalue;
            this.maxValue = maxvalue;
        }
    }
}
