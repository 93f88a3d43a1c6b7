/*
 * Serves a single API version by working against a shared assembly cache. It lists the libraries
 * that support this version, picks the highest-versioned one as preferred, and creates or unloads
 * API instances through LibFinder.LibraryLoader. Every public query first calls UpdateLibVersions
 * to refresh the cache, and that call discards the memoized preferred library whenever the cache
 * reports a change. The supported set is filtered anew on every access rather than stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FSM5000FSILoader.API
{
    internal class APIVersionLoader : IFSM5000FSIAPILoader
    {
        readonly APIPropertyList apiProperties;
        readonly string apiVersion;
        readonly LibFinder.FSIAssemblyCache fsiAssemblyCache;
        /// <summary>
        /// Memoized result of CalculatePreferredLibrary; null means it has not been computed yet or
        /// was invalidated by UpdateLibVersions.
        /// </summary>
        LibFinder.Library preferredLibraryCache;

        public APIVersionLoader(
            string id,
            LibFinder.FSIAssemblyCache assemblyCache,
            APIPropertyList properties)
        {
            fsiAssemblyCache = assemblyCache;
            apiVersion = id;
            apiProperties = properties;
        }

        #region IFSM5000FSIAPILoader interface

        public IEnumerable<string> APIPropertyNames
        {
            get { return apiProperties.PropertyList; } 
        }

        public string GetAPIPropertyValue(string APIProperty)
        {
            string value = apiProperties[APIProperty];
            // An unknown property name surfaces as an exception instead of a null return.
            if (value == null)
                throw new ApplicationException("Failed to read this property value: " + APIProperty);
            return value;
        }

        public IEnumerable<string> GetLibraryVersions()
        {
            UpdateLibVersions();
            return SupportedLibraries.Select(lib => lib.Id.ToString());
        }

        public string GetPreferedLibraryVersion()
        {
            UpdateLibVersions();
            // When no library supports this API version, CalculatePreferredLibrary leaves
            // Library.Invalid, so an empty string is returned.
            return
                PreferredLibrary != LibFinder.Library.Invalid
                    ? PreferredLibrary.Id.ToString()
                    : "";
        }

        public FSM5000FSIAPI.IFSM5000FSIAPI Load(string libraryName, bool bLoadInNewAppDomain)
        {
            UpdateLibVersions();
            LibFinder.Library library;
            // The name is converted by an explicit cast to LibraryId; both an unknown library and
            // one lacking support for this API version throw rather than yield null.
            if (!fsiAssemblyCache.TryGetValue((LibFinder.LibraryId)libraryName, out library))
                throw new ApplicationException("No Library for " + libraryName + " exists");
            if (!library.IsSupportedLibraryVersion(apiVersion))
                throw new ApplicationException(
                    String.Format("Library {0} does not support API {1}", library, apiVersion));

            return bLoadInNewAppDomain ? LoadInAppDomain(library) : Load(library);
        }

        FSM5000FSIAPI.IFSM5000FSIAPI LoadInAppDomain(LibFinder.Library library)
        {
            FSM5000FSIAPI.IFSM5000FSIAPI newInstance;
            if (!LibFinder.LibraryLoader.CreateInstanceInAppDomain(library, out newInstance))
                throw new ApplicationException(
                    String.Format("Failed to create instance from library version {0}", library.Version));
            return newInstance;
        }

        FSM5000FSIAPI.IFSM5000FSIAPI Load(LibFinder.Library library)
        {
            FSM5000FSIAPI.IFSM5000FSIAPI newInstance;
            if (!LibFinder.LibraryLoader.CreateInstance(library, out newInstance))
                throw new ApplicationException(
                    String.Format("Failed to create instance from library version {0}", library.Version));
            return newInstance;
        }

        public bool Unload(FSM5000FSIAPI.IFSM5000FSIAPI interfaceRef)
        {            
            return LibFinder.LibraryLoader.Unload(interfaceRef);
        }

        #endregion

        IEnumerable<LibFinder.Library> SupportedLibraries
        {
            //Note we don't cache this list since we want to provide a way to update available libraries for all their respective API versions            
            get { return fsiAssemblyCache.Libraries.Where(lib => lib.IsSupportedLibraryVersion(apiVersion)); }
        }

        LibFinder.Library PreferredLibrary
        {
            // A computed result, including Library.Invalid, stays cached until UpdateLibVersions
            // resets the field to null.
            get { return preferredLibraryCache = preferredLibraryCache ?? CalculatePreferredLibrary(); }
        }
        void UpdateLibVersions()
        {
            // The preferred library is recomputed only when the cache reports that its library set
            // changed.
            if (fsiAssemblyCache.UpdateFindExistingLibraryVersions())
                preferredLibraryCache = null;
        }

        LibFinder.Library CalculatePreferredLibrary()
        {
            var preferredLib = LibFinder.Library.Invalid;
            // A library replaces the current pick only if its Version is strictly greater, so
            // among equal versions the first enumerated wins; with versions 1.2, 2.0, 2.0 the
            // first 2.0 is kept.
            foreach (var sup in SupportedLibraries)
                if (sup.Version > preferredLib.Version)
                    preferredLib = sup;

            return preferredLib;
        }
    }
}
