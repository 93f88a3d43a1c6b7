/*
 * Checks the tray's licence and panel models by feeding them messages directly. It then checks the
 * whole path from server to tray: a TrayClient in a second application domain sets up remoting
 * from the tray program's configuration file and wires a TrayServerConnector to its own models.
 * The test drives the running server and polls the client's Received snapshot. The connector
 * writes into those models, and Received reads them.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using VeltaRio.Config;
using VeltaRio.Tray;
using VeltaRio.Tray.Model;
using VeltaRio.TrayServer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The tray's models and its connection to the server's tray server.
    /// </summary>
    public class TrayTests
    {
        [Fact]
        public void LicenceModelShowsTheServersLicenceStateAndAStopResetsIt()
        {
            // The model holds exactly one row, and each message replaces its licence text, since
            // Single() would throw otherwise.
            ModelLicenseStatus model = new ModelLicenseStatus();
            model.LicenseMessageReceivedHandler("Licence OK");
            Assert.Equal(Resource.LicenseWatchAvailable, model.BindingList.Single().License);
            model.LicenseMessageReceivedHandler("Licence countdown started");
            Assert.Equal(Resource.LicenseWatchCountdown, model.BindingList.Single().License);
            // Stopping gives the tamper text, whatever the previous message was.
            model.Stopped();
            Assert.Equal(Resource.LicenseWatchTamper, model.BindingList.Single().License);
        }

        [Fact]
        public void PanelModelShowsARowPerPanelAndAStopDisconnectsThem()
        {
            ModelPanelStatus model = new ModelPanelStatus();
            // A repeated panel name updates its existing row rather than adding one, so two rows
            // remain, in order of first arrival.
            model.PanelMessageReceivedHandler("Panel 1-2", "connected");
            model.PanelMessageReceivedHandler("Panel 1-3", "disconnected");
            model.PanelMessageReceivedHandler("Panel 1-3", "connected");
            Assert.Equal(new[] { "Panel 1-2 " + Resource.ConnectionWatchConnected, "Panel 1-3 " + Resource.ConnectionWatchConnected },
                model.BindingList.Select(row => row.Panel + " " + row.Status));
            // Stopped marks each existing row disconnected but keeps the rows, so both still
            // appear.
            model.Stopped();
            Assert.All(model.BindingList, row => Assert.Equal(Resource.ConnectionWatchDisconnected, row.Status));
        }

        /// <summary>
        /// The tray's side in an application domain of its own, set up from the tray program's
        /// configuration file as the program sets itself up.
        /// </summary>
        public class TrayClient : MarshalByRefObject
        {
            private readonly TrayModel trace = new TrayModel();
            private readonly ModelLicenseStatus licence = new ModelLicenseStatus();
            private readonly ModelPanelStatus panels = new ModelPanelStatus();

            public void Connect()
            {
                // The second argument turns off the security setting. Doing this in its own domain
                // keeps the tray's channel registrations out of the test domain.
                RemotingConfiguration.Configure(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VeltaRioTray.exe.config"), false);
                ServiceWatcher watcher = new ServiceWatcher();
                // No reference to the connector is kept here; it works only through the watcher
                // and models it is handed.
                new TrayServerConnector(watcher, trace, licence, panels);
                // Runs after the connector is built, so the connector is in place when the status
                // is first checked.
                watcher.UpdateServiceStatus();
            }

            /// <summary>
            /// The licence text, the panel rows and the trace lines the tray's forms show.
            /// </summary>
            public string[] Received
            {
                get
                {
                    // Copies the trace list under its lock and returns a string array, which
                    // crosses back to the test domain as a snapshot. Element 0 is always the
                    // licence text, which the test relies on.
                    lock (trace.Messages)
                        return new[] { licence.BindingList.Single().License }
                            .Concat(panels.BindingList.Select(row => row.Panel + " " + row.Status)).Concat(trace.Messages).ToArray();
                }
            }
        }

        [Fact]
        public void ConnectorReceivesTraceLinesLicenceAndPanelStatesFromTheServer()
        {
            VeltaRioTests.Run((server, panel, output) =>
            {
                // Reusing the current setup information keeps the base directory, so the
                // configuration file path resolves to the test output folder.
                AppDomain domain = AppDomain.CreateDomain("tray", null, AppDomain.CurrentDomain.SetupInformation);
                try
                {
                    // TrayClient derives from MarshalByRefObject, so this is a proxy and Connect
                    // runs inside the tray domain.
                    TrayClient tray = (TrayClient)domain.CreateInstanceAndUnwrap(typeof(TrayClient).Assembly.FullName, typeof(TrayClient).FullName);
                    tray.Connect();
                    TraceServer.Instance.TraceMessage("A line for the tray");
                    // Uses the UDP port that Run configured.
                    PanelDialogueTests.RenewLicence((int)Config.GetConfig().ConfigModifier.UDPPort);
                    // The panel row and trace line are checked only once, after this wait.
                    VeltaRioTests.WaitFor(() => tray.Received[0] == Resource.LicenseWatchAvailable);
                    Assert.Contains("Panel 1-2 " + Resource.ConnectionWatchConnected, tray.Received);
                    Assert.Contains("A line for the tray", tray.Received);
                }
                finally
                {
                    // Unloading in finally removes the tray domain and its channels even when an
                    // assertion fails.
                    AppDomain.Unload(domain);
                }
            });
        }
    }
}
