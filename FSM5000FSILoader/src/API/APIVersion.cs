/*
 * Wraps one API version: its name, taken from the VersionID entry, and an APIVersionLoader built
 * from the same properties and the shared assembly cache.
 */
using FSM5000FSILoader.LibFinder;

namespace FSM5000FSILoader.API
{
    /// <summary>
    /// Yazılımda kullanılabilecek api listesini tutmak içindir.
    /// </summary>
    internal class APIVersion
    {
        private readonly string name;
        private readonly APIVersionLoader loader;

        public string Name
        {
            get { return name; }            
        }

        public IFSM5000FSIAPILoader Loader { get { return loader; } }

        public APIVersion(FSIAssemblyCache fsiLibCache, APIPropertyList apiPropertyList)
        {
            // Name is null when the property list has no VersionID entry.
            name =apiPropertyList["VersionID"];
            loader = new APIVersionLoader(name, fsiLibCache,apiPropertyList);
        }
    }
}
