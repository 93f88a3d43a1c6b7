/*
 * Keeps an ordered set of Command objects with unique names, built from template text by Parse and
 * written out as one nsPV:Commands XML document by GenerateXML. Parse walks the template with
 * CommandParser, reading each command's fields and then its parameters in a fixed order. The
 * static IsNameIndependent flag, set by BISOPC, decides whether a separate display name is read,
 * and an exception while reading commands discards everything and yields an empty list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace VeltaRio.BISOPC
{
    internal class CommandList : IEnumerable<Command>
    {
        List<Command> commands = new List<Command>();
        const string elementCommands = "nsPV:Commands";
        /// <summary>
        /// Static, so it applies to every parse in the process, not to one list.
        /// </summary>
        public static bool IsNameIndependent = false;

        public CommandList()
        {
        }

        public void Remove(string commandName)
        {
            // Removes every command of that name; an unknown name changes nothing.
            commands.RemoveAll(command => command.Name == commandName);
        }

        public void Add(Command command)
        {
            // Adding a name already present replaces the old command, and the new one moves to the
            // end of the order.
            Remove(command.Name);
            commands.Add(command);
        }

        public Command this[string commandName]
        {
            get
            {
                // Returns null when no command has that name; the comparison is ordinal and
                // case-sensitive.
                Command result = null;
                foreach (Command command in this)
                {
                    if (command.Name == commandName)
                    {
                        result = command;
                        break;
                    }
                }
                return result;
            }
        }

        #region IEnumerable<Command> Members

        public IEnumerator<Command> GetEnumerator()
        {
            return commands.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return commands.GetEnumerator();
        }

        #endregion

        public string GenerateXML()
        {
            StringWriter output = new StringWriter();
            XmlWriter writer = new XmlTextWriter(output);
            this.WriteXML(writer);
            return output.ToString();
        }
        private void WriteXML(XmlWriter writer)
        {
            // The root element declares the nsPV and nsMakroNotPV prefixes that the command and
            // parameter elements use in their names.
            writer.WriteStartElement(elementCommands);
            writer.WriteStartAttribute("xmlns:nsPV");
            writer.WriteString("file:///S3K/Proxyverwalter");
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("xmlns:nsMakroNotPV");
            writer.WriteString("file:///S3K/NichtProxyverwalter");
            writer.WriteEndAttribute();

            // Commands are written in list order, so replaced commands appear last.
            foreach (Command command in this.commands)
            {
                command.WriteXML(writer);
            }

            writer.WriteEndElement();
        }
        public static CommandList Parse(string commandDefinitions)
        {
            CommandList commands = new CommandList();
            CommandParser parser = new CommandParser(commandDefinitions);
            // All-or-nothing: a single bad command, e.g. a non-numeric ID that makes uint.Parse
            // throw, empties the whole list instead of keeping the commands read before it.
            try
            {
                while (parser.StartNextElement())
                {
                    Command command = ParseCommand(parser);
                    if (command != null)
                    {
                        commands.Add(command);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.Tracer.TraceError("Command template parsing error: " + ex.Message);
                commands = new CommandList();
            }
            return commands;
        }

        private static Command ParseCommand(CommandParser parser)
        {
            Command result = null;
            bool isOk = true;

            // Fields are positional: ID, name, display name only when IsNameIndependent, then
            // description. Example: with the flag off, "7", "Reset", "Clear alarms" give ID 7,
            // name and display name "Reset" and that description; with it on, the third value
            // becomes the display name and a fourth value is read.
            uint id = uint.Parse(parser.ReadNextValue());
            string name = parser.ReadNextValue();
            string displayName = IsNameIndependent ? parser.ReadNextValue() : name;
            string description = parser.ReadNextValue();

            if(isOk)
            {
                result = new Command(id, name, displayName, description);

                // A nested level holds the parameters; after the last one, FinishElement closes
                // that level so the loop in Parse moves on to the next command.
                if (parser.IsNewLevel)
                {
                    do
                    {
                        CommandParameter parameter = ParseParameter(parser);
                        if (parameter != null)
                        {
                            result.Parameters.Add(parameter);
                        }

                    } while (parser.StartNextElement());
                    parser.FinishElement();
                }
            }
            else
            {
                Console.Out.WriteLine("Command parse error");
            }
            return result;
        }
        private static CommandParameter ParseParameter(CommandParser parser)
        {
            CommandParameter result = null;
            bool isOk = true;

            // Six values are read in this exact order, so a template with the order changed fills
            // the wrong properties without any error.
            string name = parser.ReadNextValue();
            string valueType = parser.ReadNextValue();
            string description = parser.ReadNextValue();
            string minRange = parser.ReadNextValue();
            string maxRange = parser.ReadNextValue();
            string displayName = parser.ReadNextValue();
            if(isOk)
            {
                result = new CommandParameter();
                result.Name = name;
                result.ValueType = valueType;
                result.Description = description;
                result.MinRange = minRange;
                result.MaxRange = maxRange;
                result.DisplayName = displayName;
            }
            return result;
            
        }
    }
}
