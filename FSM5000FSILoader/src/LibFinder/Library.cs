using System;
using System.Linq;

namespace FSM5000FSILoader.LibFinder
{
    /// <summary>
    /// A library found in the search folder: the public class of an assembly that implements API
    /// interfaces marked with APIInfo.
    /// </summary>
    [Serializable]
    public class Library
    {
        /// <summary>
        /// Stands for "no library"; its version is lower than any assembly's.
        /// </summary>
        public static readonly Library Invalid = new Library((LibraryId)"", new Version(0, 0), null, null, new string[0]);

        private readonly string[] supportedAPIs;

        public LibraryId Id { get; private set; }
        public Version Version { get; private set; }
        internal string AssemblyPath { get; private set; }
        internal string TypeName { get; private set; }

        internal Library(LibraryId id, Version version, string assemblyPath, string typeName, string[] supportedAPIs)
        {
            Id = id;
            Version = version;
            AssemblyPath = assemblyPath;
            TypeName = typeName;
            this.supportedAPIs = supportedAPIs;
        }

        /// <summary>
        /// True when the library's class implements the interface of that API version.
        /// </summary>
        public bool IsSupportedLibraryVersion(string apiVersion)
        {
            return supportedAPIs.Contains(apiVersion);
        }

        public override string ToString()
        {
            return Id + " " + Version;
        }
    }
}
