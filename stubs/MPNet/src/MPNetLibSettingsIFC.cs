// Stand-in for the native MPNet network library (MPNETAPI) that MPNetCIL wraps: its settings.

namespace MPNETAPI
{
    /// <summary>
    /// Timing of the stand-in network, in milliseconds.
    /// </summary>
    public class MPNetLibSettingsIFC
    {
        /// <summary>
        /// Time between heartbeats, which is also the time between checks for silent nodes and
        /// unanswered sends.
        /// </summary>
        public int HeartbeatInterval;

        /// <summary>
        /// Silence after which a detected node is missed.
        /// </summary>
        public int NodeTimeout;

        /// <summary>
        /// Time a send waits for its acknowledgement before it fails.
        /// </summary>
        public int SendTimeout;

        public MPNetLibSettingsIFC()
        {
            SetDefaultSettings();
        }

        public void SetDefaultSettings()
        {
            HeartbeatInterval = 500;
            NodeTimeout = 2000;
            SendTimeout = 1000;
        }
    }
}
