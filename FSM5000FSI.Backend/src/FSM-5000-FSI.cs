/*
 * Defines the byte-sized state and event codes and the delegate shape that the Activity members
 * share; no logic lives here.
 */
using FSM5000FSI.Interfaces;

namespace FSM5000FSI.Backend
{
    /// <summary>
    /// Values count up from zero without gaps, so PCS_IDLE is 9 and each state fits in one byte.
    /// </summary>
    internal enum PCState : byte
    {
        PCS_UNKNOWN = 0x00,
        PCS_INCOMPATIBLE,
        PCS_MISSED,
        PCS_UNASSIGNED,
        PCS_ASSIGNMENT,
        PCS_CONFIGCHECKSUM,
        PCS_CONFIGCYCLE,
        PCS_CONFIGFINISH,
        PCS_SYNCHRONIZATION,
        PCS_IDLE
    }

    /// <summary>
    /// PCE_NULL is 0 and later members follow in order, so PCE_DEFAULT is 18.
    /// </summary>
    internal enum PCEvent : byte
    {
        PCE_NULL = 0x00,
        PCE_MESSAGE,
        PCE_SWCOMPATIBLE, 
        PCE_SWINCOMPATIBLE,
        PCE_MISSED,
        PCE_DETECTED,
        PCE_CHECKCONFIG,
        PCE_SETUPERROR,
        PCE_REQUESTCONFIG,
        PCE_CONFIGVALID,
        PCE_CONFIGMISSING,
        PCE_ITEMTYPESRECEIVED,
        PCE_ITEMLISTRECEIVED,
        PCE_CONFIGCOMPLETED,
        PCE_BEGINSYNC,
        PCE_ENDSYNC,
        PCE_STATECHANGE,
        PCE_COMMAND,
        PCE_DEFAULT
    }

    internal delegate IntResult HandleMessageFunction(DeviceMessage devmsg);
}
