using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using FSM5000FSIAPI;

namespace FSM5000FSILoader.LibFinder
{
    /// <summary>
    /// Creates instances of a library's class, in the caller's AppDomain or in a new one, and
    /// unloads them.
    /// </summary>
    public static class LibraryLoader
    {
        /// <summary>
        /// The instances created, each with its AppDomain, or null for one created in-process.
        /// </summary>
        private static readonly List<KeyValuePair<IFSM5000FSIAPI, AppDomain>> instances =
            new List<KeyValuePair<IFSM5000FSIAPI, AppDomain>>();

        public static bool CreateInstance(Library library, out IFSM5000FSIAPI instance)
        {
            instance = Assembly.LoadFrom(library.AssemblyPath).CreateInstance(library.TypeName) as IFSM5000FSIAPI;
            if (instance == null)
                return false;
            instances.Add(new KeyValuePair<IFSM5000FSIAPI, AppDomain>(instance, null));
            return true;
        }

        /// <summary>
        /// Creates the instance in a new AppDomain whose base is the library's folder; the caller
        /// gets a proxy to it.
        /// </summary>
        public static bool CreateInstanceInAppDomain(Library library, out IFSM5000FSIAPI instance)
        {
            AppDomain domain = AppDomain.CreateDomain(library.ToString(), null, new AppDomainSetup
            {
                ApplicationBase = Path.GetDirectoryName(library.AssemblyPath)
            });
            instance = domain.CreateInstanceFromAndUnwrap(library.AssemblyPath, library.TypeName) as IFSM5000FSIAPI;
            if (instance == null)
            {
                AppDomain.Unload(domain);
                return false;
            }
            instances.Add(new KeyValuePair<IFSM5000FSIAPI, AppDomain>(instance, domain));
            return true;
        }

        /// <summary>
        /// Unloads the AppDomain of an instance created in one. An instance created in-process is
        /// only forgotten, as its assembly cannot leave the caller's domain. False for an instance
        /// this loader did not create or no longer holds, or when the AppDomain does not unload.
        /// </summary>
        public static bool Unload(IFSM5000FSIAPI instance)
        {
            int index = instances.FindIndex(entry => ReferenceEquals(entry.Key, instance));
            if (index < 0)
                return false;
            AppDomain domain = instances[index].Value;
            instances.RemoveAt(index);
            if (domain != null)
            {
                try
                {
                    AppDomain.Unload(domain);
                }
                catch (CannotUnloadAppDomainException)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
