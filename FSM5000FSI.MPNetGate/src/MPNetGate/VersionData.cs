/*
 * Holds static version data for this FSI-based node, together with the port number used for
 * software version traffic.
 */
using System.Collections.Generic;
using APPCIL.TELRELOR;

namespace FSM5000FSI.MPNetGate
{
    class VersionData
    {
        /// <summary>
        /// Each VersionRecord pairs a node type with a range whose lower and upper bounds are equal
        /// (4.6.0 for PCTRL4, 3.0.0 for FSI_BASED) and an empty version list.
        /// </summary>
        internal static VersionInfo VersionInfo = new VersionInfo(NodeType.FSI_BASED, 
            new List<VersionRecord>()
            {
                new VersionRecord(NodeType.PCTRL4, 
                    new VersionRange(new VersionNumber(4, 6, 0),
                                     new VersionNumber(4, 6, 0)), 
                    new List<VersionNumber>()),
                new VersionRecord(NodeType.FSI_BASED, 
                    new VersionRange(new VersionNumber(3, 0, 0),
                                     new VersionNumber(3, 0, 0)), 
                    new List<VersionNumber>())
            });

        /// <summary>
        /// This is a static field rather than a const, so it can be reassigned at run time.
        /// </summary>
        internal static byte SWVersionPort = 55;
    }
}
