/*
 * Turns command XML text into PanelCommand objects and hands them to the registered callback.
 * ReceiveXMLCommand traces the text, ConvertXMLToParameterClass reads the command element's Name
 * and Adresse attributes, and ReadParametersFromXML adds the typed parameters that follow. A
 * command that fails to convert is traced and never reaches the callback. The callback is set
 * through ReceiveCommandCallBack, which BISOPC.SetReceiveCommandCallback reaches via the
 * DevicePresentation's CmdHandler.
 */
using FSM5000FSIAPI.Version4;
using VeltaRio.Trace;
using System.IO;
using System.Xml;

namespace VeltaRio.BISOPC
{
    internal class CommandHandler
    {
        private ReceiveCommandFunction receiveCommand;

        public CommandHandler()
        {
        }

        /// <summary>
        /// Write-only; setting null turns off command parsing and delivery again.
        /// </summary>
        public ReceiveCommandFunction ReceiveCommandCallBack { set { receiveCommand = value; } }

        internal void ReceiveXMLCommand(string xmlCommand)
        {
            Tracer.TraceDebug("-> CMD: " + xmlCommand);
            // With no callback registered, the command is only traced and never parsed. A command
            // whose address names no item is not understood.
            if (receiveCommand != null)
            {
                PanelCommand panelCommand = this.ConvertXMLToParameterClass(xmlCommand);
                if (panelCommand != null && panelCommand.SIID != null)
                {
                    receiveCommand.Invoke(panelCommand);
                }
                else
                {
                    Tracer.TraceError("Can not understand command");
                }
            }
        }

        /// <summary>
        /// Returns null on any exception, from malformed XML to address handling, so the caller
        /// sees either a full command or null.
        /// </summary>
        private PanelCommand ConvertXMLToParameterClass(string xmlCommand)
        {
            PanelCommand result = null;
            try
            {
                StringReader stringReader = new StringReader(xmlCommand);
                XmlReader reader = new XmlTextReader(stringReader);
                // This first Read must land on the command element itself, since its attributes
                // are read next; a leading XML declaration would leave the reader on that node
                // instead.
                reader.Read();

                // GetAttribute returns null for a missing attribute, so a command without Name
                // gets a null name rather than failing.
                string commandName = reader.GetAttribute("Name");
                
                SIID address = SI.CreateAddressForPath(reader.GetAttribute("Adresse"));
                                
                result = new PanelCommand(address, commandName, OperatorType.OPC);
                // The reader is still on the command start tag here, and ReadParametersFromXML
                // continues from that position.
                CommandHandler.ReadParametersFromXML(result, reader);

            }
            catch
            {
                Tracer.TraceError("Can't parse received command");
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Parameters follow the command start tag, whitespace between them aside. "byte" values go
        /// through byte.TryParse and "string" values are taken as text. Other types and unparsable
        /// bytes are traced and skipped, and the command is still sent.
        /// </summary>
        private static void ReadParametersFromXML(PanelCommand result, XmlReader reader)
        {
            // Steps past the command start tag; a self-closing command element has no following
            // node, so Read returns false and no parameters are added.
            if (reader.Read())
            {
                reader.MoveToContent();
                // The qualified name is compared as plain text, so the prefix must be exactly
                // nsPV.
                if (reader.Name == elementNamespace + elementParameters)
                {
                    reader.ReadStartElement(elementNamespace + elementParameters);
                    reader.MoveToContent();

                    // The do-while takes the first child under Parameters as a parameter whatever
                    // its name; only later ones must be named nsPV:Parameter, and
                    // ReadToNextSibling ends the loop when none remains.
                    do
                    {
                        // Attributes are read before ReadString, because ReadString moves the
                        // reader off the start tag.
                        string parameterName = reader.GetAttribute(attributeName);
                        string valueType = reader.GetAttribute(attributeValueType);
                        string valueText = reader.ReadString();

                        // Stays null for skipped parameters, so they never reach AddParameter.
                        // Example: byte text "255" adds 255, while "256" is out of byte range and
                        // leaves value null.
                        object value = null;
                        switch (valueType)
                        {
                            case "byte":
                                byte valueByte;
                                if (byte.TryParse(valueText, out valueByte))
                                {
                                    value = valueByte;
                                }
                                else
                                {
                                    Tracer.TraceError("Can't parse parameter/type/value: " + parameterName + "/" + valueType + "/" + valueText);
                                }
                                break;
                            case "string":
                                value = valueText;
                                break;
                            default:
                                Tracer.TraceError("Unkown command parameter type: " + valueType);
                                break;
                        }
                        if (value != null)
                        {
                            result.AddParameter(parameterName, value);
                        }
                    } while (reader.ReadToNextSibling(elementNamespace + elementParameter));
                }
            }
        }

        /// <summary>
        /// Element names carry the prefix literally because the reader's Name includes it.
        /// </summary>
        private const string elementNamespace = "nsPV:";
        private const string elementParameter = "Parameter";
        private const string elementParameters = "Parameters";
        private const string attributeName = "Name";
        private const string attributeValueType = "ValueType";
    }
}
