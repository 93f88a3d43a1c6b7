/*
 * Describes one command parameter (its name, display name, description, value type and optional
 * range) and writes it as an nsPV:Parameter element inside its command's element. Properties that
 * are never set keep placeholder defaults, and the value type defaults to string.
 */
using System.Xml;

namespace VeltaRio.BISOPC
{
    public class CommandParameter
    {
        /// <summary>
        /// These placeholders reach the output only for parameters built without setting every
        /// property; ParseParameter sets all six.
        /// </summary>
        private string name = "Default Name";
        private string displayName = "Default Anzeigename";
        private string description = "Default Description";
        private string valueType = "string";
        private string minRange = "";
        private string maxRange = "";

        public CommandParameter()
        {
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string ValueType
        {
            get { return valueType; }
            set { valueType = value; }
        }

        public string MinRange
        {
            get { return minRange; }
            set { minRange = value; }
        }

        public string MaxRange
        {
            get { return maxRange; }
            set { maxRange = value; }
        }



        const string parameterName = "nsPV:Parameter";
        /// <summary>
        /// The prefix goes into the element name literally and depends on the root element written
        /// by CommandList declaring it.
        /// </summary>
        const string macroNamespace = "nsMakroNotPV";
        const string attributeName = "Name";
        const string attributeDisplayName = "Anzeigename";
        const string attributeDescription = "Description";
        const string attributeValueType = "ValueType";
        const string attributeMinRange = "MinRange";
        const string attributeMaxRange = "MaxRange";
        /// <summary>
        /// Writes ValueType, Name, Anzeigename and Description, then the range; all attributes come
        /// before the child element, as XmlWriter requires.
        /// </summary>
        internal void WriteXML(XmlWriter writer)
        {
            writer.WriteStartElement(parameterName);
            writer.WriteStartAttribute(attributeValueType);
            writer.WriteString(this.valueType);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute(attributeName);
            writer.WriteString(this.name);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute(attributeDisplayName);
            writer.WriteString(this.displayName);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute(attributeDescription);
            writer.WriteString(this.description);
            writer.WriteEndAttribute();

            // The range is all-or-nothing and needs both bounds non-empty. Example: MinRange "0"
            // with MaxRange "" writes neither attribute.
            if (this.minRange != "" && this.maxRange != "")
            {
                writer.WriteStartAttribute(attributeMinRange);
                writer.WriteString(this.minRange);
                writer.WriteEndAttribute();
                writer.WriteStartAttribute(attributeMaxRange);
                writer.WriteString(this.maxRange);
                writer.WriteEndAttribute();
            }

            // Each parameter gets an empty ACTIVATION child; the first WriteEndElement closes it
            // and the second closes the parameter.
            writer.WriteStartElement(macroNamespace + ":ACTIVATION");
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
    }
}
