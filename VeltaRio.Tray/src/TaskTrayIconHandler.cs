/*
 * Runs the tray icon. It builds the shared models, connects a TrayServerConnector and this handler
 * to one ServiceWatcher, and shows each reported service state in the icon, tooltip and context
 * menu. Running gets the long menu with trace, configuration, license, connection and about
 * entries. Any other state gets the short menu, which has only trace, configuration and about.
 * Each window is created on first use, reused while it exists, and recreated after it has been
 * disposed.
 */
using VeltaRio.Tray.Model;
using VeltaRio.Tray.Properties;
using VeltaRio.Tray.Views;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using TraceWindow;

namespace VeltaRio.Tray
{
	/// <summary>
	/// Integration of TrayServer into Windows(R) operating system Tray functionality.
	/// </summary>
	public class TaskTrayIconHandler : ApplicationContext
	{
		#region Confdata

		private NotifyIcon notifyIcon = new NotifyIcon();
		/// <summary>
		/// Shared with the connector, which feeds it trace messages, and with every TraceForm
		/// created later, so a reopened window shows the same history.
		/// </summary>
		private TrayModel trayModel = new TrayModel();
		/// <summary>
		/// These two models are given both to the connector and to the status forms, so the forms
		/// display whatever the connector delivers into the same instances.
		/// </summary>
		private ModelLicenseStatus licenseStatusModel = new ModelLicenseStatus();
		private ModelPanelStatus panelStatusModel = new ModelPanelStatus();

		private ServiceWatcher serviceWatcher;

		private TraceForm traceForm;
		private ConnectionStatusForm connectionStatusForm;
		private LicenseStatusForm licenseStatusForm;
		private TrayServerConnector connector;
		private AboutForm aboutForm;

		/// <summary>
		/// Until the first state change this holds the enum's default, which is not Running, so the
		/// license and connection entries do nothing until Running is reported.
		/// </summary>
		private ServiceControllerStatus currentStatus;

		private ContextMenu longMenu;
		private ContextMenu shortMenu;

		private FileInfo configExe;
		#endregion

		#region Properties
		/// <summary>
		/// Resolves ConfigEditor.exe in the directory of the entry assembly once, then returns the
		/// cached FileInfo. The file is not checked for existence here.
		/// </summary>
		private FileInfo ConfigExe
		{
			get
			{
				if (configExe == null)
				{
					var runningExe = new FileInfo(Assembly.GetEntryAssembly().Location);
					var parent = runningExe.Directory;
					configExe = new FileInfo(Path.Combine(parent.FullName, "ConfigEditor.exe"));
				}
				return configExe;
			}
		}

		private ServiceControllerStatus CurrentStatus
		{
			set
			{
				currentStatus = value;
			}
			get
			{
				return currentStatus;
			}
		}
		#endregion

		#region DLL import
		/// <summary>
		/// These Win32 calls restore and focus an already running editor window. IsIconic returns
		/// nonzero when the window is minimized.
		/// </summary>
		[DllImport("user32", SetLastError = true)]
		public static extern int SetForegroundWindow(IntPtr hwnd);

		[DllImport("user32", SetLastError = true)]
		public static extern int IsIconic(IntPtr hwnd);

		[DllImport("user32", SetLastError = true)]
		public static extern int OpenIcon(IntPtr hwnd);
		#endregion

		/// <summary>
		/// Constructs the Tray Icon Handler.
		/// </summary>
		/// <param name="ttm">Defines the task tray mode</param>
		public TaskTrayIconHandler(TaskTrayMode ttm) : base()
		{
			Config.Config conf = Config.Config.GetConfig();
			Thread.CurrentThread.CurrentCulture = new CultureInfo(conf.GlobalConfig.CultureName);

			// Resource.Culture is set before CreateMenus so the menu texts come from the
			// configured culture.
			Resource.Culture = Thread.CurrentThread.CurrentCulture;

			this.serviceWatcher = new ServiceWatcher();
			// The connector subscribes to the watcher in its own constructor, so it is registered
			// before this handler's subscription below.
			this.connector = new TrayServerConnector(serviceWatcher, trayModel, licenseStatusModel, panelStatusModel);

			CreateMenus(ttm);

			serviceWatcher.ServiceStateChanged += new ServiceStateChangedEventHandler(OnServiceStateChanged);
			// The handler is attached before this call, so a state event raised by the call is
			// already handled.
			serviceWatcher.UpdateServiceStatus();

			this.traceForm = null;
			this.connectionStatusForm = null;
			this.licenseStatusForm = null;
			this.aboutForm = null;

			Config.Config cf = Config.Config.GetConfig();
			// The UI culture is set on this thread, so forms created here later load their
			// localized designer resources for this culture.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(cf.GlobalConfig.CultureName);

			notifyIcon.Visible = true;

			System.Diagnostics.Trace.TraceInformation(String.Format("{0} started", serviceWatcher.ThisAssembly));
		}

		/// <summary>
		/// Create context menues.
		/// </summary>
		/// <param name="ttm">TaskTrayMode</param>
		private void CreateMenus(TaskTrayMode ttm)
		{
			// A MenuItem belongs to one parent menu, so the short menu builds its own items bound
			// to the same click handlers.
			List<MenuItem> menuItems = new List<MenuItem>();
			MenuItem newItem;

			newItem = new MenuItem(Resource.TrayIconShowTraceWindowMI, this.ShowTraceWindow);
			menuItems.Add(newItem);

			newItem = new MenuItem(Resource.TrayIconShowConfigurationEditorMI, this.ShowConfigurationManager);
			menuItems.Add(newItem);

			newItem = new MenuItem(Resource.TrayIconShowLicenseStateMI, this.ShowLicenseState);
			menuItems.Add(newItem);

			newItem = new MenuItem(Resource.TrayIconShowConnectionStateMI, this.ShowConnectionState);
			menuItems.Add(newItem);

			newItem = new MenuItem(Resource.TrayIconShowAboutBox, this.ShowAboutBox);
			menuItems.Add(newItem);

			this.longMenu = new ContextMenu(menuItems.ToArray());

			List<MenuItem> shortMenuItems = new List<MenuItem>();

			newItem = new MenuItem(Resource.TrayIconShowTraceWindowMI, this.ShowTraceWindow);
			shortMenuItems.Add(newItem);

			newItem = new MenuItem(Resource.TrayIconShowConfigurationEditorMI, this.ShowConfigurationManager);
			shortMenuItems.Add(newItem);

			newItem = new MenuItem(Resource.TrayIconShowAboutBox, this.ShowAboutBox);
			shortMenuItems.Add(newItem);

			this.shortMenu = new ContextMenu(shortMenuItems.ToArray());

		}

		/// <summary>
		/// Reacts to service events and sets appropriate icons and menues.
		/// </summary>
		/// <param name="sender">Sender is ServiceWatcher</param>
		/// <param name="e">Passing the new service state</param>
		private void OnServiceStateChanged(object sender, ServiceStateChangedEventArgs e)
		{
			// CurrentStatus is stored first because the license and connection handlers check it
			// on each click.
			this.CurrentStatus = e.ServiceStatus;
			this.notifyIcon.Icon = GetIconForState(e.ServiceStatus);
			this.notifyIcon.Text = GetToolTipTextForState(e.ServiceStatus);
			this.notifyIcon.ContextMenu = GetMenuForState(e.ServiceStatus);

			UpdateStatusInfo(e.ServiceStatus);
		}

		/// <summary>
		/// Only Running and Stopped reach the models. Pending states such as StartPending or
		/// StopPending leave them as they were.
		/// </summary>
		private void UpdateStatusInfo(ServiceControllerStatus newStatus)
		{
			switch (newStatus)
			{
				case ServiceControllerStatus.Running:
					licenseStatusModel.Started();
					panelStatusModel.Started();
					break;
				case ServiceControllerStatus.Stopped:
					licenseStatusModel.Stopped();
					panelStatusModel.Stopped();
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Gets the basic icon for a specific service controller status.
		/// </summary>
		/// <param name="newStatus">Requested status</param>
		/// <returns></returns>
		private Icon GetIconForState(ServiceControllerStatus newStatus)
		{
			Icon stateIcon;

			// Every state other than Running, including pending ones, shows the stopped icon.
			switch (newStatus)
			{
				case ServiceControllerStatus.Running:
					stateIcon = Properties.Resources.StateRunning;
					break;
				default:
					stateIcon = Properties.Resources.StateStopped;
					break;
			}

			return stateIcon;
		}

		/// <summary>
		/// Gets the context menu for a specific service controller status.
		/// </summary>
		/// <param name="newStatus">Requested status</param>
		/// <returns></returns>
		private ContextMenu GetMenuForState(ServiceControllerStatus newStatus)
		{
			ContextMenu cm;

			// For example, StopPending falls to the default branch and yields the short menu.
			switch (newStatus)
			{
				case ServiceControllerStatus.Running:
					cm = longMenu;
					break;
				default:
					cm = shortMenu;
					break;
			}

			return cm;
		}

		/// <summary>
		/// Gets the actual tooltip for a specific service controller status.
		/// </summary>
		/// <param name="newStatus">Requested status</param>
		/// <returns></returns>
		private string GetToolTipTextForState(ServiceControllerStatus newStatus)
		{
			string stateString;

			switch (newStatus)
			{
				case ServiceControllerStatus.Running:
					stateString = Resource.TrayIconToolTipRunning;
					break;
				default:
					stateString = Resource.TrayIconToolTipStopped;
					break;
			}

			return stateString;
		}

		/// <summary>
		/// Menu item Show trace window was clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ShowTraceWindow(object sender, EventArgs e)
		{
			// The form is recreated once closed, since a closed shown form is disposed and cannot
			// be shown again.
			if ((traceForm == null) || traceForm.IsDisposed)
			{
				traceForm = new TraceForm(trayModel);
			}
			try
			{
				// The window is maximized on every show, so the size the user last chose is not
				// kept.
				traceForm.WindowState = FormWindowState.Maximized;
				traceForm.Show();
				traceForm.BringToFront();
			}
			catch (Exception ex)
			{
				// Failures while showing are only traced; no message reaches the user.
				System.Diagnostics.Trace.TraceError(string.Format("TaskTrayIconHandler: ShowTraceWindow: {0}- {1}",
					ex.Message, ex.StackTrace));
			}
		}

		/// <summary>
		/// Menu item Show about box was clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ShowAboutBox(object sender, EventArgs e)
		{
			if ((aboutForm == null) || aboutForm.IsDisposed)
			{
				aboutForm = new AboutForm();
			}
			try
			{
				aboutForm.Show();
				aboutForm.BringToFront();
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.TraceError(string.Format("TaskTrayIconHandler: ShowAboutBox: {0} - {1}",
					ex.Message, ex.StackTrace));
			}
		}

		/// <summary>
		/// Menu item Show configuration editor was clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ShowConfigurationManager(object sender, EventArgs e)
		{
			// Looks for a running ConfigEditor process whose main window title contains a fixed
			// marker. If found, it restores that window when minimized and brings it forward;
			// otherwise it starts the executable.
			bool isRunning = false;

			try
			{
				Process[] processes = Process.GetProcessesByName("ConfigEditor");

				foreach (Process proc in processes)
				{
					// MainWindowTitle can be empty for processes without a visible window; the
					// null-coalesce keeps Contains from being called on null.
					if ((proc.MainWindowTitle ?? "").Contains("FSM-5000"))
					{
						if(IsIconic(proc.MainWindowHandle)!=0)
							OpenIcon(proc.MainWindowHandle);
						SetForegroundWindow(proc.MainWindowHandle);
						isRunning = true;
						break;
					}
				}
				// Every Process object returned is disposed, matched or not.
				foreach (Process proc in processes)
					proc.Dispose();

				if (!isRunning)
					Process.Start(this.ConfigExe.FullName)?.Dispose();
			}
			catch (System.SystemException ex)
			{
				// A missing executable raises a Win32Exception, which derives from
				// SystemException, and its message is shown in a box.
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Menu item Show license state was clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ShowLicenseState(object sender, EventArgs e)
		{
			// Outside Running the click does nothing, even if a license window from an earlier run
			// is still open.
			if (CurrentStatus == ServiceControllerStatus.Running)
			{
				if ((licenseStatusForm == null) || licenseStatusForm.IsDisposed)
				{
					licenseStatusForm = new LicenseStatusForm(licenseStatusModel);
				}
				try
				{
					licenseStatusForm.Show();
					licenseStatusForm.BringToFront();
				}
				catch (Exception ex)
				{
					System.Diagnostics.Trace.TraceError(string.Format("TaskTrayIconHandler: ShowLicenseState: {0} - {1}",
						ex.Message, ex.StackTrace));
				}
			}
		}

		/// <summary>
		/// Menu item Show connection status was clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ShowConnectionState(object sender, EventArgs e)
		{
			// As with the license window, the connection window opens only while the service is
			// reported as Running.
			if (CurrentStatus == ServiceControllerStatus.Running)
			{
				if ((connectionStatusForm == null) || connectionStatusForm.IsDisposed)
				{
					connectionStatusForm = new ConnectionStatusForm(this.panelStatusModel);
				}
				try
				{
					connectionStatusForm.Show();
					connectionStatusForm.BringToFront();
				}
				catch (Exception ex)
				{
					System.Diagnostics.Trace.TraceError(string.Format("TaskTrayIconHandler: ShowConnectionState: {0} - {1}",
						ex.Message, ex.StackTrace));
				}
			}
		}
	}
}
