// Stand-in for a fire panel, a device that is not rebuilt here: the console program around
// PanelNode. Arguments: the data file (default panel.xml beside the program). The FSI's endpoint
// is the setting FsiEndpoint. Typed commands: "state <siType>.<number>[.<sub>] <STATE>" and
// "quit".
using System;
using System.Configuration;
using System.IO;
using System.Net;

namespace PanelStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string dataFile = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "panel.xml");
            string[] fsi = (ConfigurationManager.AppSettings["FsiEndpoint"] ?? "127.0.0.1:25000").Split(':');
            PanelNode panel = new PanelNode(dataFile, new IPEndPoint(IPAddress.Parse(fsi[0]), int.Parse(fsi[1])), Console.Out);
            panel.Start();
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    if (words.Length == 3 && words[0] == "state")
                    {
                        panel.SendState(words[1], words[2]);
                    }
                    else if (words.Length > 0)
                    {
                        Console.WriteLine("Commands: state <siType>.<number>[.<sub>] <STATE>, quit");
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            panel.Stop();
            return 0;
        }
    }
}
