using System.Collections.Generic;
using System.Xml;
using FSM5000FSIAPI.Version4;


namespace VeltaRio.BISOPC
{
    /// <summary>
    /// Reads the modifiable mapping schema LZ-Mappings-3-0-0.xsd
    /// translates symbolic function types to decoded numeric ones
    /// </summary>
    internal class FunctionTypeTranslator
    {
        /// <summary>
        /// read enumeration values for function types
        /// </summary>
        /// <param name="schemaFileName">File with path</param>
        /// <returns></returns>
        public bool Init(string schemaFileName)
        {
            
            try
            {
                // Declare an XmlDocument object and load the schema file:
                XmlDocument schemaDocument = new XmlDocument();
                // No resolver is set, so loading the schema does not fetch external resources.
                schemaDocument.XmlResolver = null;
                schemaDocument.Load(schemaFileName);

                //Declare an XmlNamespaceManager and initialize it.

                // constant definition of the XPATH expression selecting the enumeration values
                const string XPATH_ENUMVALUES = "//xs:simpleType[@name='functionTypeType']/xs:restriction/xs:enumeration";

                // Add the appropriate namespace and prefix to the XPATH expression.
                XmlNamespaceManager mgr = new XmlNamespaceManager(schemaDocument.NameTable);
                // The xs prefix in the XPath only resolves once it is bound to the XML Schema
                // namespace here.
                mgr.AddNamespace("xs", "http://www.w3.org/2001/XMLSchema");

                // Declare an XmlNodeList object and retrieve all nodes that match
                // the XPATH expression.
                XmlNodeList enumerationNodes = schemaDocument.SelectNodes(XPATH_ENUMVALUES, mgr);

                // translate all enumeration values to functions type numeric values
				byte functionTypeValue = 0;
                foreach (XmlNode node in enumerationNodes)
                {
                    // An enumeration without a value attribute throws here and is reported through
                    // the catch as a failure.
                    string ftype = node.Attributes["value"].InnerText;


                    // Duplicate values throw, which makes Init return false. Calling Init twice
                    // also fails, because the repository keeps the earlier entries.
                    repository.Add(ftype, functionTypeValue++);
                }
            }
            catch
			{
				Trace.Tracer.TraceError("Function type translator could NOT be read from schema file.");
				return false;
			}

            return true;
        }
        /// <summary>
        /// The function type of a symbolic name; false for a name the schema does not list.
        /// </summary>
        public bool StringToFunctType(string name, out FunctionType functionType)
        {
            byte value;
            bool found = repository.TryGetValue(name, out value);
            functionType = (FunctionType)value;
            return found;
        }

        // mapping stringvalue -> numeric
        private Dictionary<string, byte> repository = new Dictionary<string, byte>();
    }
}
