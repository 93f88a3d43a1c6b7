/*
 * Holds name and value text pairs read from one APIInfoAttribute; looking up a missing name
 * returns null rather than throwing.
 */
using System;
using System.Collections.Generic;

namespace FSM5000FSILoader.API
{
    /// <summary>
    /// Propertyte anlık tutumak içindir.
    /// </summary>
    internal class APIPropertyList
    {
        private readonly Dictionary<string, string> apiProperties;

        public IEnumerable<String> PropertyList
        {
            get { return apiProperties.Keys; }
        }

        public String this[string index]
        {
            get
            {
                return apiProperties.ContainsKey(index) ? apiProperties[index] : null;
            }
        }

        public APIPropertyList()
        {
            apiProperties = new Dictionary<string, string>();
        }

        public void AddProperty(string name,string value)
        {
            // A repeated name keeps its first value, and the later call is ignored without error.
            if(!apiProperties.ContainsKey(name)) apiProperties.Add(name, value);
        }
    }
}
