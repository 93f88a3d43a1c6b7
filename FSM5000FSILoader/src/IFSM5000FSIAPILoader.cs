using System.Collections.Generic;

namespace FSM5000FSILoader
{
    /* This is a loader class that is queried as to what library implementations support this API Version
     * This is accessed as an internal class to a "host" that oversees many APIs and their libraries 
     */
    public interface IFSM5000FSIAPILoader
    {
        /// <summary>
        /// Names that can be passed to GetAPIPropertyValue. That method throws when a name has no
        /// value.
        /// </summary>
        IEnumerable<string> APIPropertyNames { get; }
        string GetAPIPropertyValue(string APIProperty);

        /*Report implementer versions*/
        IEnumerable<string> GetLibraryVersions();
        /// <summary>
        /// Returns the newest supported library version, or an empty string when there is none.
        /// </summary>
        string GetPreferedLibraryVersion();

        /// <summary>
        /// Instantiate an API interface
        /// </summary>
        /// <param name="libVersion">The API interface's library implementation name</param>
        /// <param name="bLoadInNewAppDomain">Set to true to load in a new App domain</param>
        /// <returns>The API Interface that must be cast according to its version established in the assembly name itself</returns>
        FSM5000FSIAPI.IFSM5000FSIAPI Load(string libVersion, bool bLoadInNewAppDomain);
        /// <summary>
        /// Releases an instance returned by Load. Returns false when the unload fails.
        /// </summary>
        bool Unload(FSM5000FSIAPI.IFSM5000FSIAPI instance);
    }
}
