/*
 * Tests the API loader against the build output folder, where the FSI library sits beside the
 * tests. The loader for API 4 finds one library. It loads that library either in this AppDomain,
 * returning the FSIController itself, or in a new AppDomain, returning a remoting proxy. Unload
 * returns true for a loaded instance and false when asked again. A loader for API 3 over the same
 * folder finds no library, matching the library's SupportedAPIs value of "4".
 */
using System;
using System.IO;
using System.Runtime.Remoting;
using FSM5000FSI;
using FSM5000FSIAPI;
using FSM5000FSIAPI.Version4;
using FSM5000FSILoader;
using FSM5000FSILoader.API;
using FSM5000FSILoader.LibFinder;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The loader over the build output folder, which holds the FSI library.
    /// </summary>
    public class LoaderTests
    {
        [Fact]
        public void LoaderListsApi4AndPrefersTheFsiLibrary()
        {
            FSIBase fsiBase = new FSIBase();
            Assert.Equal(new[] { "4" }, fsiBase.APIVersions);

            IFSM5000FSIAPILoader loader = fsiBase.GetAPILoader("4");
            Assert.Equal("4", loader.GetAPIPropertyValue("VersionID"));
            Assert.Equal(new[] { "FSM5000FSI" }, loader.GetLibraryVersions());
            Assert.Equal("FSM5000FSI", loader.GetPreferedLibraryVersion());
        }

        [Fact]
        public void LoaderRefusesAnUnknownLibraryAndAnApiTheLibraryDoesNotSupport()
        {
            IFSM5000FSIAPILoader loader = new FSIBase().GetAPILoader("4");
            // An unknown library name throws ApplicationException.
            Assert.Throws<ApplicationException>(() => loader.Load("NoSuchLibrary", false));

            string folder = Path.GetDirectoryName(typeof(FSIBase).Assembly.Location);
            // FSIBase lists only API 4, so this loader is built from its parts over the folder of
            // the loaded FSI assembly.
            IFSM5000FSIAPILoader api3 = new APIVersionLoader("3", new FSIAssemblyCache(folder), new APIPropertyList());
            Assert.Empty(api3.GetLibraryVersions());
            Assert.Equal("", api3.GetPreferedLibraryVersion());
            // A library that does not support the loader's API cannot be loaded even by its exact
            // name.
            Assert.Throws<ApplicationException>(() => api3.Load("FSM5000FSI", false));
        }

        [Fact]
        public void LibraryLoadedInProcessAnswersAndIsUnloadedOnce()
        {
            IFSM5000FSIAPILoader loader = new FSIBase().GetAPILoader("4");
            IFSM5000FSIAPI fsi = loader.Load("FSM5000FSI", false);

            // Loading with false stays in this AppDomain and returns the controller object itself.
            Assert.IsType<FSIController>(fsi);
            Assert.Contains("LibVersion", fsi.PropertyNames);
            // LibVersion must equal the FSI assembly's own version string.
            Assert.Equal(typeof(FSIController).Assembly.GetName().Version.ToString(), fsi.GetPropertyValue("LibVersion"));
            Assert.Equal("4", fsi.GetPropertyValue("SupportedAPIs"));

            Assert.True(loader.Unload(fsi));
            // A second Unload of the same instance returns false instead of throwing.
            Assert.False(loader.Unload(fsi));
        }

        [Fact]
        public void LibraryLoadedInANewAppDomainAnswersUntilUnloaded()
        {
            IFSM5000FSIAPILoader loader = new FSIBase().GetAPILoader("4");
            IFSM5000FSIAPI fsi = loader.Load("FSM5000FSI", true);

            // Loading with true puts the library in a new AppDomain. The caller then holds a
            // transparent proxy that still implements the controller interface.
            Assert.True(RemotingServices.IsTransparentProxy(fsi));
            Assert.IsAssignableFrom<IFSM5000FSIController>(fsi);
            Assert.Contains("LibVersion", fsi.PropertyNames);
            Assert.Equal(typeof(FSIController).Assembly.GetName().Version.ToString(), fsi.GetPropertyValue("LibVersion"));
            Assert.Equal("4", fsi.GetPropertyValue("SupportedAPIs"));

            Assert.True(loader.Unload(fsi));
            // Once the domain is unloaded, any call through the old proxy throws. Any exception
            // type is accepted here.
            Assert.ThrowsAny<Exception>(() => fsi.GetPropertyValue("LibVersion"));
            Assert.False(loader.Unload(fsi));
        }
    }
}
