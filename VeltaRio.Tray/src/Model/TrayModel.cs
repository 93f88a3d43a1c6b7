#region Using Directives
using VeltaRio.Tray.Properties;
using VeltaRio.TrayShared;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Windows.Forms;
using TraceWindow.Model;
#endregion

namespace VeltaRio.Tray.Model
{
	/// <summary>
	/// Model class for trace window, implements BindingList
	/// </summary>
	public class TrayModel : ITraceModel
	{
		/// <summary>
		/// When set, incoming messages are queued onto this control's UI thread; when null, they
		/// are added on the calling thread.
		/// </summary>
		private Control control;
		private BindingList<string> messages = new BindingList<string>();

		public TrayModel()
		{
			messages.AllowEdit = false;

			// Preloads the newest log file, so the trace window shows history from before the tray
			// started.
			RefillFromFile();
		}

		public Control Control
		{
			set { control = value; }
			get { return control; }
		}

		public BindingList<string> Messages
		{
			get { return messages; }
		}

		/// <summary>
		/// Callback for tray server object
		/// </summary>
		/// <param name="message">New message from TrayServer</param>
		/// <remarks>
		/// Becomes called by using a wrapper to escape exceptions like this:
		/// The SocketException.Message property indicates that the IP adress of TestClient differs from the IP address specified earlier? Or what does this exception say?
		/// A SocketException was thrown. The exception.StackMessage indicates:
		/// '[bewirkte Verbindung wurde vom Peer zurückgesetzt]'
		/// in English: 'connection established;was reset by Peer'.
		/// The SocketException.ErrorCode property indicates '10054' which in the remoting config file correspondes to ServerDisconnected and ‘The virtual circuit was reset by the remote side executing a hard or abortive close'. 
		/// It is about a disconnected connection. 
		/// Therefor an error message comes when the wrong IP at Akquisitionsmodule-Server-Rechner at shutdown is given.
		/// </remarks>
		public void TraceMessageReceivedHandler(string message)
		{
			if (control != null)
			{
				// Need to call Invoke because TraceMessageReceivedHandler is called on a non-UI thread and AddMessage changes the UI
				control.BeginInvoke(new TraceMessageReceivedDel(this.AddTraceMessage), new object[] { message });
			}
			else
			{
				this.AddTraceMessage(message);
			}
		}

		/// <summary>
		/// Adds a message to the BindingList.
		/// </summary>
		/// <param name="message">Is the message to add</param>
		private void AddTraceMessage(string message)
		{
			lock (messages)
			{
				// At the cap the oldest line is dropped first. With the default of 1000, the
				// 1001st message removes the first, so the count never exceeds the cap.
				if (this.messages.Count >= Settings.Default.MaxTraceLines)
					this.messages.RemoveAt(0);
				this.messages.Add(message);
			}
		}

		private void RefillFromFile()
		{
			// Any read failure is swallowed, leaving whatever lines were loaded before it.
			try
			{
				string traceFile = FindLastTraceFile();
				if (!String.IsNullOrEmpty(traceFile))
				{
					using (var infile = new FileStream(traceFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					{
						using (var reader = new StreamReader(infile))
						{
							while (!reader.EndOfStream)
							{
								if (this.messages.Count >= Settings.Default.MaxTraceLines)
									this.messages.RemoveAt(0);
								this.messages.Add(reader.ReadLine());
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				e.ToString();
			}
		}

		/// <summary>
		/// Looks in a subfolder named "log" (any case) next to the executable and picks the *.log
		/// file with the latest UTC write time. On a tie the first one found is kept. Returns an
		/// empty string when no such file exists.
		/// </summary>
		private string FindLastTraceFile()
		{
			string tracefile = "";

			var runningExe = new FileInfo(Assembly.GetEntryAssembly().Location);
			var parent = runningExe.Directory;
			foreach (var dir in parent.GetDirectories())
			{
				if (0 == String.Compare(dir.Name, "log", true))
				{
					DateTime date = DateTime.MinValue;

					foreach (var file in dir.GetFiles("*.log"))
					{
						DateTime fdate = file.LastWriteTimeUtc;

						if (fdate > date)
						{
							date = fdate;
							tracefile = file.FullName;
						}
					}
				}
			}

			return tracefile;
		}

	}
}
