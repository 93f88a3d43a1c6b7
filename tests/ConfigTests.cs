using System;
using System.IO;
using System.Windows.Forms;
using FSM5000FSI.Config;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class ConfigTests
    {
        // Mono reads MONO_REGISTRY_PATH once, at the first registry use, and Config is loaded once
        // per process, so the registry tests share one folder and run in any order.
        internal static readonly string RegistryFolder = Path.Combine(Path.GetTempPath(), "veltario-registry-" + Guid.NewGuid().ToString("N"));

        static ConfigTests()
        {
            // Set in the static constructor, so the variable is in place before any test here
            // first touches the registry.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", RegistryFolder);
        }

        [Fact]
        public void ConfigWritesDefaultsAndKeepsSavedValueForNextLoad()
        {
            VeltaRio.Config.Config config = VeltaRio.Config.Config.GetConfig();
            Assert.NotNull(config);
            RegistryKey backend = Registry.LocalMachine.OpenSubKey(@"Software\Ixdalin\FPA_5000_OPC\Backend");
            Assert.Equal("25000", backend.GetValue("UDPPort").ToString());
            // Defaults alone are not valid until PNA, address, group and node are set below.
            Assert.False(config.ConfigModifier.IsValid());

            config.ConfigModifier.PNA = 17;
            config.ConfigModifier.LocalIPAddress = new byte[] { 127, 0, 0, 1 };
            config.ConfigModifier.NetGroupNumber = 2;
            config.ConfigModifier.NetNodeNumber = 3;
            Assert.True(VeltaRio.Config.Config.Save());

            // A new ConfigUnit reads the registry again, so this checks what was written, not the
            // loaded Config.
            var nextLoad = new VeltaRio.Config.ConfigUnit();
            Assert.True(nextLoad.Load());
            Assert.Equal(17, nextLoad.PNA);
            Assert.Equal(new byte[] { 127, 0, 0, 1 }, nextLoad.LocalIPAddress);
            Assert.True(nextLoad.IsValid());
            Assert.True(nextLoad.CheckRegistry());
        }

        [Fact]
        public void SettingSavedByConfigEditorIsThereForNextLoad()
        {
            using (var form = new ConfigEditor.MainForm(new ConfigEditor.MainController()))
            {
                // Show is needed because PerformClick does nothing on a button that cannot be
                // selected.
                form.Show();
                // The other boxes keep the loaded values, and all of them must parse for Save to
                // write anything.
                form.Controls.Find("Location", true)[0].Text = @"D:\Repository";
                ((Button)form.Controls.Find("Save", true)[0]).PerformClick();
            }

            var nextLoad = new VeltaRio.Config.ConfigUnit();
            Assert.True(nextLoad.Load());
            Assert.Equal(@"D:\Repository", nextLoad.Location);
        }

        [Fact]
        public void MPNetConfigValidityAndDefaultPorts()
        {
            var mpnet = new MPNetConfig { NetGroupNumber = 1, NetNodeNumber = 2 };
            Assert.False(mpnet.IsConfigurationValid());
            mpnet.PNA = 10;
            Assert.True(mpnet.IsConfigurationValid());
            // A node number of 0 makes the configuration invalid again.
            mpnet.NetNodeNumber = 0;
            Assert.False(mpnet.IsConfigurationValid());

            Assert.Equal(25000, mpnet.UDPPort);
            mpnet.UseIPMulticast = true;
            // The multicast default is 25001 until a port is set explicitly.
            Assert.Equal(25001, mpnet.UDPPort);
            mpnet.UDPPort = 26000;
            Assert.Equal(26000, mpnet.UDPPort);
        }
    }
}
