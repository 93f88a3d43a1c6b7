using System.Collections.Generic;
using FSM5000FSILoader.API;

namespace FSM5000FSILoader
{
    /// <summary>
    /// The way in for a host: lists the API versions and hands out each version's loader. The
    /// libraries are searched in the folder that holds this loader's assembly.
    /// </summary>
    public class FSIBase : IFSM5000FSIBase
    {
        private readonly APIAssembly apiAssembly = new APIAssembly();

        public IEnumerable<string> APIVersions
        {
            get { return apiAssembly.APIVersions; }
        }

        /// <summary>
        /// Returns null for a version that is not listed in APIVersions.
        /// </summary>
        public IFSM5000FSIAPILoader GetAPILoader(string apiVersion)
        {
            APIVersion version = apiAssembly[apiVersion];
            return version != null ? version.Loader : null;
        }
    }
}
