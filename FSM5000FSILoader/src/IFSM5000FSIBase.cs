/*
 * Exposes the available API versions and returns a loader for each version.
 */
using System.Collections.Generic;

namespace FSM5000FSILoader
{
    interface IFSM5000FSIBase
    {
        IEnumerable<string> APIVersions { get; }
        
        IFSM5000FSIAPILoader GetAPILoader(string apiVersion);
    }
}
