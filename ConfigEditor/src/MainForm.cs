/*
 * Builds a settings editor window. The constructor reads each value of the controller's
 * ConfigSettings into a two-column table of label and text box pairs, then adds the Save and Close
 * buttons. Save reads the boxes back into that same settings object and calls Config.Save. One
 * message covers both a box that does not parse and a save that fails. The text boxes are the only
 * state shared between construction and Save.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Windows.Forms;

namespace ConfigEditor
{
    /// <summary>
    /// One labelled text box per setting of MainController.ConfigSettings; Save writes them to the
    /// registry, Close ends the editor.
    /// </summary>
    class MainForm : Form
    {
        #region Attributes

        private MainController controller;
        /// <summary>
        /// Controls added in turn fill the table row by row across its two columns. Each AddRow
        /// label therefore lands left of its box, and Save and Close share the last row. AutoScroll
        /// lets rows beyond the fixed window size scroll.
        /// </summary>
        private TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
        private TextBox pna, firstCANBox, secondCANBox, localIPAddress, udpPort, netGroupNumber, netNodeNumber, location, cultureName, traceLevel;

        #endregion Attributes

        #region Constructor
        public MainForm(MainController controller)
        {
            this.controller = controller;
            VeltaRio.Config.IConfigModifier settings = controller.ConfigSettings;
            this.Text = "FSM-5000 OPC Server Configuration";
            this.Size = new System.Drawing.Size(460, 340);
            pna = AddRow("PNA", settings.PNA.ToString());
            firstCANBox = AddRow("FirstCANBoxSerialNumber", settings.FirstCANBoxSerialNumber.ToString());
            secondCANBox = AddRow("SecondCANBoxSerialNumber", settings.SecondCANBoxSerialNumber.ToString());
            localIPAddress = AddRow("LocalIPAddress", new IPAddress(settings.LocalIPAddress).ToString());
            udpPort = AddRow("UDPPort", settings.UDPPort.ToString());
            netGroupNumber = AddRow("NetGroupNumber", settings.NetGroupNumber.ToString());
            netNodeNumber = AddRow("NetNodeNumber", settings.NetNodeNumber.ToString());
            location = AddRow("Location", settings.Location);
            cultureName = AddRow("CultureName", settings.CultureName);
            traceLevel = AddRow("TraceLevel", settings.TraceLevel.ToString());

            Button save = new Button { Name = "Save", Text = "Save" };
            save.Click += Save_Click;
            Button close = new Button { Text = "Close" };
            // Closing the form ends Application.Run in Program.
            close.Click += (sender, e) => this.Close();
            table.Controls.Add(save);
            table.Controls.Add(close);
            this.Controls.Add(table);
        }
        #endregion Constructor

        #region Private methods

        /// <summary>
        /// The label is added before the box, which keeps the label in the left column.
        /// </summary>
        private TextBox AddRow(string name, string text)
        {
            TextBox textBox = new TextBox { Name = name, Text = text, Width = 250 };
            table.Controls.Add(new Label { Text = name, AutoSize = true });
            table.Controls.Add(textBox);
            return textBox;
        }

        /// <summary>
        /// Every box is parsed before any setting changes; a text that does not parse saves nothing.
        /// </summary>
        private void Save_Click(object sender, EventArgs e)
        {
            VeltaRio.Config.IConfigModifier settings = controller.ConfigSettings;
            // Stays false when any box fails to parse, so the message below also reports input
            // that was never saved.
            bool saved = false;
            // The && chain stops at the first text that fails, and no setting is written then. The
            // byte fields only take 0 to 255, so "300" fails. IPv6 text parses too, giving 16
            // address bytes. Enum.TryParse without ignoreCase is case-sensitive for SourceLevels
            // names.
            if (byte.TryParse(pna.Text, out byte pnaValue) && uint.TryParse(firstCANBox.Text, out uint firstCANBoxValue)
                && uint.TryParse(secondCANBox.Text, out uint secondCANBoxValue) && IPAddress.TryParse(localIPAddress.Text, out IPAddress localIPAddressValue)
                && uint.TryParse(udpPort.Text, out uint udpPortValue) && byte.TryParse(netGroupNumber.Text, out byte netGroupNumberValue)
                && byte.TryParse(netNodeNumber.Text, out byte netNodeNumberValue) && Enum.TryParse(traceLevel.Text, out SourceLevels traceLevelValue))
            {
                settings.PNA = pnaValue;
                settings.FirstCANBoxSerialNumber = firstCANBoxValue;
                settings.SecondCANBoxSerialNumber = secondCANBoxValue;
                settings.LocalIPAddress = localIPAddressValue.GetAddressBytes();
                settings.UDPPort = udpPortValue;
                settings.NetGroupNumber = netGroupNumberValue;
                settings.NetNodeNumber = netNodeNumberValue;
                // Location and CultureName are not parsed, so any text is taken as is.
                settings.Location = location.Text;
                settings.CultureName = cultureName.Text;
                settings.TraceLevel = traceLevelValue;
                saved = VeltaRio.Config.Config.Save();
            }
            if (!saved)
            {
                MessageBox.Show("The settings could not be saved.", this.Text);
            }
        }

        #endregion Private methods
    }
}
