using System;
using System.Runtime.Remoting;
using System.Windows.Forms;

namespace VeltaRio.Tray
{
	static class Program
	{
		/// <summary>
		/// Reads the tray server's address and the callback channel from the program's
		/// configuration file, then runs the tray icon.
		/// </summary>
		[STAThread]
		static void Main()
		{
			RemotingConfiguration.Configure(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, false);
			Application.Run(new TaskTrayIconHandler(TaskTrayMode.TTMODE_OPCSERVER));
		}
	}
}
