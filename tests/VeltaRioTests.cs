using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using PanelStandIn;
using VeltaRio.Config;
using VeltaRio.OPCServer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The OPC server object as the OPC host runs it, with the panel stand-in on loopback.
    /// </summary>
    public class VeltaRioTests
    {
        private const string Detector = "Fire panel 1-2.Point.1";
        private const string ErrorItem = "Fire panel 1-2.Error";

        /// <summary>
        /// Runs the server on this machine's loopback with the panel stand-in, the configuration
        /// set in memory for the time of the run.
        /// </summary>
        internal static void Run(Action<VeltaRio.VeltaRio, PanelNode, StringWriter> scenario)
        {
            // Sets the registry folder before Config is first loaded.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ConfigTests).TypeHandle);
            // These values are read before anything is changed so that the finally block can put
            // them back.
            IConfigModifier settings = Config.GetConfig().ConfigModifier;
            byte[] address = settings.LocalIPAddress;
            byte pna = settings.PNA, group = settings.NetGroupNumber, node = settings.NetNodeNumber;
            uint port = settings.UDPPort;
            string location = settings.Location;
            settings.PNA = FsiTests.FsiPna;
            settings.NetGroupNumber = 1;
            settings.NetNodeNumber = 1;
            // Using loopback and a port taken from FreePorts keeps the run off real networks and
            // clear of other listeners.
            settings.LocalIPAddress = new byte[] { 127, 0, 0, 1 };
            settings.UDPPort = (uint)MPNetTests.FreePorts(1)[0];
            // A new folder gives each run an empty location.
            settings.Location = FsiTests.NewFolder();
            VeltaRio.VeltaRio server = new VeltaRio.VeltaRio();
            StringWriter panelOutput = new StringWriter();
            // The panel sends to the server's configured loopback endpoint. Its output is wrapped
            // as synchronized because the panel writes while scenarios read panelOutput.
            PanelNode panel = new PanelNode(PanelDialogueTests.PanelData, new IPEndPoint(IPAddress.Loopback, (int)settings.UDPPort), TextWriter.Synchronized(panelOutput));
            try
            {
                // Startup must return 0. If it fails, the finally block still stops the panel and
                // restores the settings.
                Assert.Equal(0u, server.Startup());
                panel.Start();
                // Read can return null before the item exists, hence the null-conditional.
                WaitFor(() => server.OPCServer.Read(ErrorItem)?.Item1 == "5");
                scenario(server, panel, panelOutput);
            }
            finally
            {
                // The panel is stopped before the server shuts down. SilentPanelSetsItsErrorItem
                // has already stopped it once.
                panel.Stop();
                Assert.Equal(0u, server.Shutdown());
                settings.PNA = pna;
                settings.NetGroupNumber = group;
                settings.NetNodeNumber = node;
                settings.LocalIPAddress = address;
                settings.UDPPort = port;
                settings.Location = location;
            }
        }

        internal static void WaitFor(Func<bool> condition)
        {
            // Polls up to 150 times at 100 ms, about 15 seconds. The final check lets a condition
            // that turned true on the last pass succeed.
            for (int wait = 0; wait < 150 && !condition(); wait++)
            {
                Thread.Sleep(100);
            }
            Assert.True(condition());
        }

        [Fact]
        public void PanelItemsAreInTheAddressSpace()
        {
            Run((server, panel, output) =>
            {
                OPCServer space = server.OPCServer;
                Assert.Contains(Detector, space.Paths);
                Assert.Contains("Fire panel 1-2.Sounder.1", space.Paths);
                // The detector's property named "101" carries its text.
                Assert.Equal("Detector entrance", space.GetDeviceItem(Detector).Properties.Single(p => p.Name == "101").Value);
                Assert.Equal("4", space.Read("Licence").Item1);
                // CMD lists the commands for each device kind in a property whose description
                // names that kind.
                string commands = space.GetDeviceItem("CMD").Properties.Single(p => p.Description == "Smoke detector").Value;
                Assert.Contains("Set sensitivity", commands);
            });
        }

        [Fact]
        public void CommandWrittenToCmdReachesThePanel()
        {
            Run((server, panel, output) =>
            {
                Assert.True(server.OPCServer.Write("CMD", "<nsPV:Command xmlns:nsPV=\"file:///S3K/Proxyverwalter\" Name=\"Set sensitivity\" Adresse=\""
                    + Detector + "\"><nsPV:Parameters><nsPV:Parameter Name=\"Level\" ValueType=\"byte\">3</nsPV:Parameter></nsPV:Parameters></nsPV:Command>"));
                WaitFor(() => output.ToString().Contains("Command 18 for 1-2.2.1.0 operator NotSpecified parameters \"3\""));

                // The same command as indented XML must give the same panel command, differing
                // only in its level parameter.
                Assert.True(server.OPCServer.Write("CMD", "<nsPV:Command xmlns:nsPV=\"file:///S3K/Proxyverwalter\" Name=\"Set sensitivity\" Adresse=\""
                    + Detector + "\">\n  <nsPV:Parameters>\n    <nsPV:Parameter Name=\"Level\" ValueType=\"byte\">4</nsPV:Parameter>\n  </nsPV:Parameters>\n</nsPV:Command>"));
                WaitFor(() => output.ToString().Contains("Command 18 for 1-2.2.1.0 operator NotSpecified parameters \"4\""));

                // A path with only a panel name, or an unknown part, yields no address.
                Assert.Null(VeltaRio.BISOPC.SI.CreateAddressForPath("Fire panel 1-2"));
                Assert.Null(VeltaRio.BISOPC.SI.CreateAddressForPath("Fire panel 1-2.Nothing.1"));
            });
        }

        [Fact]
        public void ItemStateBecomesItsLzNumberOnceTheLicenceIsRenewed()
        {
            Run((server, panel, output) =>
            {
                panel.SendState("2.1", "FIRE");
                // A fixed pause is used because the test checks that no change arrives, which
                // polling cannot show.
                Thread.Sleep(1000);
                Assert.Equal("", server.OPCServer.Read(Detector).Item1);

                // The same state, sent again after renewal, must now produce "3".
                PanelDialogueTests.RenewLicence((int)Config.GetConfig().ConfigModifier.UDPPort);
                WaitFor(() => server.OPCServer.Read("Licence").Item1 == "1");
                panel.SendState("2.1", "FIRE");
                WaitFor(() => server.OPCServer.Read(Detector).Item1 == "3");
            });
        }

        [Fact]
        public void SilentPanelSetsItsErrorItem()
        {
            Run((server, panel, output) =>
            {
                // Stopping the panel mid-run silences it, and the error item must then change to
                // "27".
                panel.Stop();
                WaitFor(() => server.OPCServer.Read(ErrorItem).Item1 == "27");
            });
        }
    }
}
