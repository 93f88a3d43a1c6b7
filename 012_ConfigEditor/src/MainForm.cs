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
            close.Click += (sender, e) => this.Close();
            table.Controls.Add(save);
            table.Controls.Add(close);
            this.Controls.Add(table);
        }
        #endregion Constructor

        #region Private methods

        private TextBox AddRow(string name, string text)
        {
            TextBox textBox = new TextBox { Name = name, Text = text, Width = 250 };
            table.Controls.Add(new Label { Text = name, AutoSize = true });
            table.Controls.Add(textBox);
            return textBox;
        }

        /// <summary>
        /// A text that does not parse throws here, before anything is saved.
        /// </summary>
        private void Save_Click(object sender, EventArgs e)
        {
            VeltaRio.Config.IConfigModifier settings = controller.ConfigSettings;
            settings.PNA = byte.Parse(pna.Text);
            settings.FirstCANBoxSerialNumber = uint.Parse(firstCANBox.Text);
            settings.SecondCANBoxSerialNumber = uint.Parse(secondCANBox.Text);
            settings.LocalIPAddress = IPAddress.Parse(localIPAddress.Text).GetAddressBytes();
            settings.UDPPort = uint.Parse(udpPort.Text);
            settings.NetGroupNumber = byte.Parse(netGroupNumber.Text);
            settings.NetNodeNumber = byte.Parse(netNodeNumber.Text);
            settings.Location = location.Text;
            settings.CultureName = cultureName.Text;
            settings.TraceLevel = (SourceLevels)Enum.Parse(typeof(SourceLevels), traceLevel.Text);
            if (!VeltaRio.Config.Config.Save())
            {
                MessageBox.Show("The settings could not be saved.", this.Text);
            }
        }

        #endregion Private methods
    }
}
