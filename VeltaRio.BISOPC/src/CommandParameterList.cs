using System.Collections.Generic;
using System.Xml;

namespace VeltaRio.BISOPC
{
    /// <summary>
    /// List of command parameters
    /// </summary>
    public class CommandParameterList : IEnumerable<CommandParameter>
    {
        #region Parameter

        private const string elementParameters = "nsPV:Parameters";
        private List<CommandParameter> parameters = new List<CommandParameter>();

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public CommandParameterList()
        {
        }

        #region Public methods

        /// <summary>
        /// Remove command parameter
        /// </summary>
        /// <param name="commandParameterName">name of the parameter to remove</param>
        public void Remove(string commandParameterName)
        {
            // Removes every entry with this name, not just the first; a name not present is a
            // silent no-op.
            parameters.RemoveAll(parameter => parameter.Name == commandParameterName);
        }

        /// <summary>
        /// Add command parameter, replacing one with the same name
        /// </summary>
        /// <param name="commandParameter">parameter to add</param>
        public void Add(CommandParameter commandParameter)
        {
            // Removing first keeps names unique, so the indexer and the XML output never see two
            // parameters with the same name. A replaced parameter moves to the end of the list.
            Remove(commandParameter.Name);
            parameters.Add(commandParameter);
        }

        /// <summary>
        /// Check if the list is empty
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return parameters.Count == 0;
            }
        }

        /// <summary>
        /// Get command parameter with specific name
        /// </summary>
        /// <param name="commandParameterName">name of the parameter</param>
        public CommandParameter this[string commandParameterName]
        {
            get
            {
                // Returns null when no parameter has this name; callers must check before use.
                CommandParameter result = null;
                foreach (CommandParameter parameter in parameters)
                {
                    if (parameter.Name == commandParameterName)
                    {
                        result = parameter;
                        break;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Write the parameters as XML
        /// </summary>
        /// <param name="writer">XML writer</param>
        internal void WriteXML(XmlWriter writer)
        {
            // An empty list still writes an empty Parameters element rather than omitting it.
            writer.WriteStartElement(elementParameters);
            foreach (CommandParameter parameter in parameters)
            {
                parameter.WriteXML(writer);
            }
            writer.WriteEndElement();
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Both enumerators expose the live list, so calling Add or Remove while enumerating
        /// throws.
        /// </summary>
        IEnumerator<CommandParameter> IEnumerable<CommandParameter>.GetEnumerator()
        {
            return parameters.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return parameters.GetEnumerator();
        }

        #endregion
    }
}
