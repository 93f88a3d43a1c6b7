/*
 * Holds one command's ID, names, description and parameter list, and writes it as a single
 * nsPV:Command XML element. CommandList builds these from parsed definitions and calls WriteXML on
 * each one when it generates its document.
 */
using System.Xml;

namespace VeltaRio.BISOPC
{
    internal class Command
    {
        private uint id;
        private const string elementName = "nsPV:Command";
        private const string attributeName = "Name";
        private const string attributeAddress = "Adresse";
        private const string attributeDisplayName = "Anzeigename";
        private const string attributeDescription = "Description";
        private const string attributeOPCServerClass = "OPCServerKlasse";
        CommandParameterList commandParameters = new CommandParameterList();

        private string name = "";
        private string displayName = "";
        private string description = "";
        private string opcServerClass = "";

        public Command(uint id, string name, string displayName, string description)
        {
            this.id = id;
            this.name = name;
            this.displayName = displayName;
            this.description = description;
        }

        public Command() { }

        public uint ID
        {
            get { return id; }
            set { id = value; }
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

        public string OPCServerClass
        {
            get { return opcServerClass; }
            set { opcServerClass = value; }
        }

        public CommandParameterList Parameters
        {
            get { return commandParameters; }
        }

        /// <summary>
        /// Writes the Name, Anzeigename, Description and OPCServerKlasse attributes, then the
        /// parameters as child content; the ID is not written.
        /// </summary>
        public void WriteXML(XmlWriter writer)
        {
            // Every attribute has to be written before any child element, because XmlWriter closes
            // the start tag once content begins, which is why the parameter block comes last.
            writer.WriteStartElement(elementName);
            writer.WriteStartAttribute(attributeName);
            writer.WriteString(this.name);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute(attributeDisplayName);
            writer.WriteString(this.displayName);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute(attributeDescription);
            writer.WriteString(this.description);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute(attributeOPCServerClass);
            writer.WriteString("MagicPanel OPC Server");
            writer.WriteEndAttribute();

            // An empty parameter list writes no parameter block, leaving the element with
            // attributes only.
            if (!commandParameters.IsEmpty)
            {
                commandParameters.WriteXML(writer);
            }

            writer.WriteEndElement();
        }
    }
}
