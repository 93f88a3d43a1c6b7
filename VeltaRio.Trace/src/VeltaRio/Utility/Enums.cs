/*
 * Declares two byte-backed enumerations, PanelState with three values and Result with four.
 */
namespace VeltaRio.Utility
{
    public enum PanelState : byte
    {
        UNDEFINED = 0,
        COMMUNICATION_FAULT = 1,
        COMMUNICATION_OK = 2
    }

    public enum Result : byte
    {
        SUCCESS = 0,
        FAILED = 1,
        INCOMPLETE = 2,
        MISSING = 3
    }
}
