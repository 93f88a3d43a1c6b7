using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using FSM5000FSIAPI;

namespace FSM5000FSILoader.LibFinder
{
    /// <summary>
    /// The libraries found in one folder. A scan loads the folder's assemblies in a probe
    /// AppDomain that is unloaded afterwards, so nothing is loaded into the caller's domain and no
    /// library class is constructed.
    /// </summary>
    public class FSIAssemblyCache
    {
        private readonly Dictionary<LibraryId, Library> libraries = new Dictionary<LibraryId, Library>();
        private string[] scannedFiles = new string[0];

        public string AssemblyPath { get; private set; }

        public IEnumerable<Library> Libraries
        {
            get { return libraries.Values; }
        }

        public FSIAssemblyCache(string path)
        {
            AssemblyPath = path;
        }

        public bool TryGetValue(LibraryId id, out Library library)
        {
            return libraries.TryGetValue(id, out library);
        }

        /// <summary>
        /// Rescans the folder when its assemblies' names or write times changed since the last
        /// scan, and returns true then. Of several assemblies with one name, the highest version
        /// is kept.
        /// </summary>
        public bool UpdateFindExistingLibraryVersions()
        {
            string[] files = Directory.GetFiles(AssemblyPath, "*.dll")
                .Select(file => file + "|" + File.GetLastWriteTimeUtc(file).Ticks)
                .OrderBy(file => file)
                .ToArray();
            if (files.SequenceEqual(scannedFiles))
                return false;
            scannedFiles = files;

            libraries.Clear();
            AppDomain probeDomain = AppDomain.CreateDomain("FSI library scan", null, new AppDomainSetup
            {
                ApplicationBase = Path.GetDirectoryName(typeof(LibraryProbe).Assembly.Location)
            });
            try
            {
                var probe = (LibraryProbe)probeDomain.CreateInstanceAndUnwrap(
                    typeof(LibraryProbe).Assembly.FullName, typeof(LibraryProbe).FullName);
                foreach (Library library in probe.Find(AssemblyPath))
                {
                    Library found;
                    if (!libraries.TryGetValue(library.Id, out found) || library.Version > found.Version)
                        libraries[library.Id] = library;
                }
            }
            finally
            {
                AppDomain.Unload(probeDomain);
            }
            return true;
        }
    }

    /// <summary>
    /// Runs in the probe AppDomain and reads the libraries off the assemblies of a folder.
    /// </summary>
    internal class LibraryProbe : MarshalByRefObject
    {
        public Library[] Find(string path)
        {
            string apiAssemblyName = typeof(IFSM5000FSIAPI).Assembly.GetName().Name;
            var found = new List<Library>();
            foreach (string file in Directory.GetFiles(path, "*.dll"))
            {
                try
                {
                    Assembly assembly = Assembly.LoadFrom(file);
                    if (!assembly.GetReferencedAssemblies().Any(name => name.Name == apiAssemblyName))
                        continue;
                    foreach (Type type in assembly.GetExportedTypes().Where(type => type.IsClass && !type.IsAbstract))
                    {
                        string[] apis = type.GetInterfaces()
                            .SelectMany(i => i.GetCustomAttributes(typeof(APIInfoAttribute), false))
                            .Select(attribute => ((APIInfoAttribute)attribute).VersionID)
                            .ToArray();
                        if (apis.Length > 0)
                        {
                            AssemblyName name = assembly.GetName();
                            found.Add(new Library((LibraryId)name.Name, name.Version, file, type.FullName, apis));
                        }
                    }
                }
                catch (Exception)
                {
                    // Not an assembly, or one whose types cannot be read: no library.
                }
            }
            return found.ToArray();
        }
    }
}
