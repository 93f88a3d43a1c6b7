/*
 * A byte-sized enum of four message states, where QUEUED is the zero default.
 */
namespace FSM5000FSI.MPNetGate
{
    internal enum MPNetMessageStatus : byte
    {
        QUEUED,
        TRANSFERRING,
        FAILED,
        SUCCESS
    }
}
