using System;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting;
using System.ServiceProcess;
using System.Windows.Forms;
using VeltaRio.Tray.Properties;
using VeltaRio.TrayServer;

namespace VeltaRio.Tray
{
	public class ServiceStateChangedEventArgs : EventArgs
	{
		public ServiceStateChangedEventArgs(ServiceControllerStatus serviceStatus)
		{
			ServiceStatus = serviceStatus;
		}

		public ServiceControllerStatus ServiceStatus { get; private set; }
	}

	/// <summary>
	/// Watches the OPC server through its tray server: Running while the tray server's endpoint
	/// (the URL configured for TrayServerObject) accepts connections, Stopped otherwise. Polls on
	/// the UI thread and reports each change there.
	/// </summary>
	public class ServiceWatcher
	{
		private Timer timer = new Timer();
		private ServiceControllerStatus status;

		public event ServiceStateChangedEventHandler ServiceStateChanged;

		public ServiceWatcher()
		{
			timer.Interval = Settings.Default.ServicePollTimeMilliseconds;
			timer.Tick += delegate
			{
				ServiceControllerStatus current = GetStatus();
				if (current != status)
					Report(current);
			};
			timer.Start();
		}

		public string ThisAssembly
		{
			get { return Assembly.GetExecutingAssembly().GetName().Name; }
		}

		/// <summary>
		/// Reports the current state now.
		/// </summary>
		public void UpdateServiceStatus()
		{
			Report(GetStatus());
		}

		private void Report(ServiceControllerStatus current)
		{
			status = current;
			ServiceStateChanged?.Invoke(this, new ServiceStateChangedEventArgs(status));
		}

		private ServiceControllerStatus GetStatus()
		{
			Uri url = new Uri(RemotingConfiguration.IsWellKnownClientType(typeof(TrayServerObject)).ObjectUrl);
			try
			{
				using (TcpClient client = new TcpClient(url.Host, url.Port))
					return ServiceControllerStatus.Running;
			}
			catch (SocketException)
			{
				return ServiceControllerStatus.Stopped;
			}
		}
	}
}
