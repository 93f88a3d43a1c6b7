/*
 * Collapses the separate boolean admin flags of an APPCIL.AdminState into one SIAdminState value,
 * using a single stateless static method.
 */
namespace FSM5000FSI.Backend {
    using FSM5000FSIAPI.Version3;

    internal class SIAdminStateConverter {
        /// <summary>
        /// Each flag is checked on its own and bitwise-ORed in, so the order of checks does not
        /// affect the result; for example, Walktest and Bypass both true yields Walktest | Bypass.
        /// </summary>
        internal static SIAdminState ConvertAdminState(APPCIL.AdminState devitAdminState) {
            // Starting from None means input with no flag set comes back as None.
            SIAdminState result = SIAdminState.None;
            if (devitAdminState.Walktest)           result |= SIAdminState.Walktest; 
            if (devitAdminState.Bypass)             result |= SIAdminState.Bypass; 
            if (devitAdminState.AlternativeSensitivity) result |= SIAdminState.AlternativeSensitivity; 
            if (devitAdminState.DayMode)            result |= SIAdminState.DayMode; 
            if (devitAdminState.Blocked)            result |= SIAdminState.Blocked; 
            if (devitAdminState.Monitor)            result |= SIAdminState.Monitor; 
            if (devitAdminState.Silence)            result |= SIAdminState.Silence; 
            if (devitAdminState.Muting)             result |= SIAdminState.Muting; 
            if (devitAdminState.Drill)              result |= SIAdminState.Drill; 
            if (devitAdminState.ControlledByButton) result |= SIAdminState.ControlledByButton; 
            // Unknown is combined like any other flag, so it can appear together with real states.
            if (devitAdminState.Unknown)            result |= SIAdminState.Unknown; 
            if (devitAdminState.Arm)                result |= SIAdminState.Arm; 
            if (devitAdminState.SensorTest)         result |= SIAdminState.SensorTest; 
            if (devitAdminState.ArmCodeNecessary)   result |= SIAdminState.ArmCodeNecessary; 
            if (devitAdminState.ArmedAlarm)         result |= SIAdminState.ArmedAlarm; 
            if (devitAdminState.EnableDisplayAlarm) result |= SIAdminState.EnableDisplayAlarm;
            
            // Only the sixteen flags tested above are carried over.
            return result;
        }

    }
}
