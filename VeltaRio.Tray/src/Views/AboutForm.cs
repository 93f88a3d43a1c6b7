/*
 * Shows the about dialog. After InitializeComponent loads the text box, a new line and the
 * executing assembly's version are appended to it.
 */
#region Using Directives
using System;
using System.Reflection;
using System.Windows.Forms;

#endregion

namespace VeltaRio.Tray.Views
{
	public partial class AboutForm : Form
	{
		public AboutForm()
		{
			InitializeComponent();
			
			this.AboutInfo.Text += Environment.NewLine;
			this.AboutInfo.Text += "Version ";
			this.AboutInfo.Text += Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}
	}
}
