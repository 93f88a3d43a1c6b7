/*
 * Translates identifiers and state values between the APPCIL types and the FSM5000FSIAPI.Version4
 * types through overloads of Convert, chosen by the argument's type. SIID is mapped in both
 * directions by wrapping or unwrapping each number. Admin state is rebuilt as a flags value with
 * one flag per true boolean. Logical and compound state are plain numeric casts. Handling state is
 * folded into three API states, with NEW as the fallback.
 */
using System;
using FSM5000FSI.Trace;
using APPCIL;
using FSM5000FSIAPI.Version4;

namespace FSM5000FSI.Backend
{
    static class APIConverter
    {
        internal static APPCIL.SIID Convert(FSM5000FSIAPI.Version4.SIID value)
        {
            // Each raw number is wrapped in its APPCIL type, and SIType is cast to MP_SITypeEnum
            // by numeric value, so the two enums must use the same numbers for the same types.
            // SINumber and SISubNumber pass through unchanged.
            return new APPCIL.SIID(new APPCIL.NetGroupNbr(value.NetGroupNbr), 
                                    new APPCIL.NetNodeNbr(value.NetNodeNbr), 
                                    new APPCIL.SIType((APPCIL.MP_SITypeEnum)value.SIType), 
                                    value.SINumber, 
                                    value.SISubNumber);
        }

        internal static FSM5000FSIAPI.Version4.SIID Convert(APPCIL.SIID value)
        {
            // This is the reverse of the overload above: it reads .Value from each wrapper and
            // casts the SIType number back into the API enum.
            return new FSM5000FSIAPI.Version4.SIID(value.NetGroupNbr.Value, 
                                                    value.NetNodeNbr.Value, 
                                                    (FSM5000FSIAPI.Version4.SIType)value.SIType.Value, 
                                                    value.SINumber, 
                                                    value.SISubNumber);
        }

        internal static FSM5000FSIAPI.Version4.SIAdminState Convert(APPCIL.AdminState devitAdminState)
        {
            // Starting from None and OR-ing in one flag per true boolean means an AdminState with
            // every boolean false yields None. For example, Walktest and Bypass both true give
            // Walktest | Bypass. The checks are independent, so their order does not affect the
            // result.
            FSM5000FSIAPI.Version4.SIAdminState adminState = FSM5000FSIAPI.Version4.SIAdminState.None;

            if (devitAdminState.Walktest)
                adminState |= FSM5000FSIAPI.Version4.SIAdminState.Walktest;


            if (devitAdminState.WalktestSimultaneous)
                adminState |= FSM5000FSIAPI.Version4.SIAdminState.WalktestSimultaneous;


            if (devitAdminState.Bypass)
                adminState |= FSM5000FSIAPI.Version4.SIAdminState.Bypass;


            if (devitAdminState.AlternativeSensitivity)
                adminState |= FSM5000FSIAPI.Version4.SIAdminState.AlternativeSensitivity;


            if (devitAdminState.DayMode)
                adminState |= FSM5000FSIAPI.Version4.SIAdminState.DayMode;


            if (devitAdminState.Blocked)
                adminState |= FSM5000FSIAPI.Version4.SIAdminState.Blocked;


            if (devitAdminState.Monitor)
                adminState |= FSM5000FSIAPI.Version4.SIAdminState.Monitor;


            if (devitAdminState.Silence)
                adminState |= FSM5000FSIAPI.Version4.SIAdminState.Silence;


            if (devitAdminState.Muting)
                adminState |= FSM5000FSIAPI.Version4.SIAdminState.Muting;


            if (devitAdminState.Drill)
                adminState |= FSM5000FSIAPI.Version4.SIAdminState.Drill;


            if (devitAdminState.ControlledByButton)
                adminState |= FSM5000FSIAPI.Version4.SIAdminState.ControlledByButton;


            // Unknown is treated like any other flag and is combined with the rest rather than
            // replacing them.
            if (devitAdminState.Unknown)
                adminState |= FSM5000FSIAPI.Version4.SIAdminState.Unknown;


            if (devitAdminState.Arm)
                adminState |= FSM5000FSIAPI.Version4.SIAdminState.Arm;


            if (devitAdminState.SensorTest)
                adminState |= FSM5000FSIAPI.Version4.SIAdminState.SensorTest;


            if (devitAdminState.ArmCodeNecessary)
                adminState |= FSM5000FSIAPI.Version4.SIAdminState.ArmCodeNecessary;


            if (devitAdminState.ArmedAlarm)
                adminState |= FSM5000FSIAPI.Version4.SIAdminState.ArmedAlarm;


            if (devitAdminState.EnableDisplayAlarm)
                adminState |= FSM5000FSIAPI.Version4.SIAdminState.EnableDisplayAlarm;

            return adminState;
        }

        internal static FSM5000FSIAPI.Version4.SILogicalState Convert(APPCIL.LogicalType value)
        {
            // This is a straight numeric cast with no range check, so a number that SILogicalState
            // does not define passes through as an undefined enum value instead of failing.
            return (FSM5000FSIAPI.Version4.SILogicalState)value.Value;
        }

        internal static FSM5000FSIAPI.Version4.SICompoundState Convert(APPCIL.CompoundState value)
        {
            // This is the same unchecked numeric cast as above, so both enums must keep matching
            // numbers.
            return (FSM5000FSIAPI.Version4.SICompoundState)value.Value;
        }

        /// <summary>
        /// Converts SIStateHandling to FSM5000FSIAPI.Version4.StateOfHandling
        /// </summary>
        /// <param name="value">SIStateHandling</param>
        /// <returns>FSM5000FSIAPI.Version4.StateOfHandling</returns>
        internal static FSM5000FSIAPI.Version4.StateOfHandling Convert(APPCIL.SIStateHandling value)
        {
            // Every branch of the switch, including default, assigns retVal, so this initial value
            // is never what gets returned.
            FSM5000FSIAPI.Version4.StateOfHandling retVal = FSM5000FSIAPI.Version4.StateOfHandling.NEW;
            // For example, HandlingNotificationRequested maps to PendingOnAck, and Remainder maps
            // to Handled.
            switch (value.Value)
            {
                // New
                case APPCIL.SIStateHandlingEnum.TobeVerified:
                case APPCIL.SIStateHandlingEnum.Unhandled:
                case APPCIL.SIStateHandlingEnum.New:
                    retVal = FSM5000FSIAPI.Version4.StateOfHandling.NEW;
                    break;

                // PendingOnAck
                case APPCIL.SIStateHandlingEnum.Handling:
                case APPCIL.SIStateHandlingEnum.HandlingNotificationRequested:
                    retVal = FSM5000FSIAPI.Version4.StateOfHandling.PendingOnAck;
                    break;

                // Handled
                case APPCIL.SIStateHandlingEnum.Handled:
                // Transferred, NotHandled and Remainder all count as finished, so they map to
                // Handled.
                case APPCIL.SIStateHandlingEnum.Transferred:
                case APPCIL.SIStateHandlingEnum.NotHandled:
                case APPCIL.SIStateHandlingEnum.Remainder:
                    retVal = FSM5000FSIAPI.Version4.StateOfHandling.Handled;
                    break;

                // If an unknown or invalid SIStateHandling is received set state to NEW
                // Log the unknown/invalid SIStateHandling
                default:
                    retVal = FSM5000FSIAPI.Version4.StateOfHandling.NEW;
                    // The caller still receives NEW, so an invalid input cannot be told apart from
                    // a genuinely new state except through this trace entry.
                    Trace.Tracer.TraceError("Received invalid state of handling. set to default NEW");
                    break;
            }

            return retVal;
        }
    }
}
