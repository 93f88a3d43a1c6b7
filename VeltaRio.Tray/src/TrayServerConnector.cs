using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Resources;
using System.Windows.Forms;
using VeltaRio.TrayServer;
using VeltaRio.TrayShared;
using VeltaRio.Tray.Model;

namespace VeltaRio.Tray
{
	/// <summary>
	/// Holds the remoting connection to the tray server. It connects on every Running report and
	/// drops the connection on any other state.
	/// </summary>
	public class TrayServerConnector
	{
		private TrayServerObject trayServerObject;
		private ClientEventsWrapper wrapper;
		private ClientEventsWrapperSponsor sponsor;
		private TrayModel trayModel;
		private ModelLicenseStatus licenseStatusModel;
		private ModelPanelStatus panelStatusModel;

		public TrayServerConnector(ServiceWatcher serviceWatcher, TrayModel trayModel, ModelLicenseStatus licModel, ModelPanelStatus pnlModel)
		{
			this.trayModel = trayModel;
			this.licenseStatusModel = licModel;
			this.panelStatusModel = pnlModel;

			serviceWatcher.ServiceStateChanged += new ServiceStateChangedEventHandler(OnServiceStateChanged);
		}

		private void OnServiceStateChanged(object sender, ServiceStateChangedEventArgs e)
		{
			if(e.ServiceStatus == System.ServiceProcess.ServiceControllerStatus.Running)
			{
				// An existing connection is dropped first, so handlers are never subscribed twice
				// after repeated Running reports.
				if(trayServerObject!=null)
					Disconnect();

				Connect();
			}
			else
			{
				if(trayServerObject!=null)
					Disconnect();
			}
		}

		/// <summary>
		/// Remote events go to a local wrapper, which forwards them to the models. Any failure
		/// drops the partial connection, and there is no retry until the next Running report.
		/// </summary>
		private void Connect()
		{
			try
			{
				// Create a client object 
				trayServerObject = new TrayServerObject();

				// Create the wrapper object
				wrapper = new ClientEventsWrapper();

				// Subscribe the event of the wrapper
				wrapper.TraceMessageReceived += new TraceMessageReceivedDel(this.trayModel.TraceMessageReceivedHandler);

				// Associate that event to our remote event
				trayServerObject.TraceMessageReceived += new TraceMessageReceivedDel(wrapper.TraceMessageReceivedHandler);

				// Subscribe the event of the wrapper for lic status
				wrapper.LicenseMessageReceived += new LicenseMessageReceivedDel(licenseStatusModel.LicenseMessageReceivedHandler);

				// Associate that event to our remote event for lic status
				trayServerObject.LicenseMessageReceived += new LicenseMessageReceivedDel(wrapper.LicenseMessageReceivedHandler);

				// Subscribe the event of the wrapper for pnl status
				wrapper.PanelMessageReceived += new PanelMessageReceivedDel(panelStatusModel.PanelMessageReceivedHandler);

				// Associate that event to our remote event for pnl status
				trayServerObject.PanelMessageReceived += new PanelMessageReceivedDel(wrapper.PanelMessageReceivedHandler);

				// Set the sponsor for the wrapper object
				ILease lease = (ILease)RemotingServices.GetLifetimeService(wrapper);

				// Create the wrapper sponsor
				sponsor = new ClientEventsWrapperSponsor();

				// Assign the wrapper sponsor to the sponsorship list
				lease.Register(sponsor);
			}
			catch(Exception)
			{
				// something went wrong
				Disconnect();
			}
		}

		/// <summary>
		/// Each field is checked before use, so a half-built connection from a failed Connect can
		/// be torn down. Both references are cleared even if unsubscribing throws, so the next
		/// Connect starts fresh.
		/// </summary>
		private void Disconnect()
		{
			try
			{
				// Deactivate the sponosor
				if(sponsor!=null)
					sponsor.Deactivate();
				
				// Unsubscribe from tray server events, from both sides
				if(wrapper!=null)
				{
					// Removing with a new delegate works because delegate equality compares target
					// and method.
					wrapper.TraceMessageReceived -= new TraceMessageReceivedDel(this.trayModel.TraceMessageReceivedHandler);
					wrapper.LicenseMessageReceived -= new LicenseMessageReceivedDel(licenseStatusModel.LicenseMessageReceivedHandler);
					wrapper.PanelMessageReceived -= new PanelMessageReceivedDel(panelStatusModel.PanelMessageReceivedHandler);
					if(trayServerObject!=null)
					{
						trayServerObject.TraceMessageReceived -= new TraceMessageReceivedDel(wrapper.TraceMessageReceivedHandler);
						trayServerObject.LicenseMessageReceived -= new LicenseMessageReceivedDel(wrapper.LicenseMessageReceivedHandler);
						trayServerObject.PanelMessageReceived -= new PanelMessageReceivedDel(wrapper.PanelMessageReceivedHandler);
					}
				}
				trayServerObject = null;
				wrapper = null;
			}
			catch(Exception)
			{
				// something went wrong
				trayServerObject = null;
				wrapper = null;
			}
		}
	}
}
