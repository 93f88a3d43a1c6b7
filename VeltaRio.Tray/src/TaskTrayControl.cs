/*
 * Declares the delegate type for service-state change events and a byte-sized enum of tray modes.
 */
namespace VeltaRio.Tray {
    using global::VeltaRio.Trace;

    public delegate void ServiceStateChangedEventHandler(object sender, ServiceStateChangedEventArgs e);

    public enum TaskTrayMode : byte {
        TTMODE_UNKNOWN = 0,
        TTMODE_SERVICE = 1,
        TTMODE_OPCSERVER = 2,
        TTMODE_MPTEST = 3
    };
}
