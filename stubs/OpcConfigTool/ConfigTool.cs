// Stand-in for the OPC host's configuration tool (Opc.ConfigTool), which registers .NET OPC
// servers with the host and cannot be had here. It keeps the registrations of this process:
// the registered assemblies and the servers imported from registration files.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Opc.ConfigTool
{
    public static class DotNetOpcServer
    {
        private static readonly List<string> assemblies = new List<string>();

        public static IList<string> RegisteredAssemblies
        {
            get { return assemblies.ToList(); }
        }

        /// <summary>
        /// An empty path names the calling assembly.
        /// </summary>
        public static void RegisterAssembly(string path)
        {
            path = path == "" ? Assembly.GetCallingAssembly().Location : path;
            if (!assemblies.Contains(path))
            {
                assemblies.Add(path);
            }
        }

        public static void UnregisterAssembly(string path)
        {
            assemblies.Remove(path == "" ? Assembly.GetCallingAssembly().Location : path);
        }
    }

    public static class RegisteredDotNetOpcServer
    {
        private static readonly List<string> servers = new List<string>();

        public static IList<string> RegisteredServers
        {
            get { return servers.ToList(); }
        }

        /// <summary>
        /// Registers, or with register false removes, the servers (their ProgId) a registration
        /// file lists.
        /// </summary>
        public static void Import(string file, bool register)
        {
            foreach (string progId in XElement.Load(file).Elements("Server").Select(server => (string)server.Attribute("ProgId")))
            {
                servers.Remove(progId);
                if (register)
                {
                    servers.Add(progId);
                }
            }
        }
    }
}
