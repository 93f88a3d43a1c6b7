/*
 * Converts values between the APPCIL and LORLAFEN types used inside the backend and the
 * FSM5000FSIAPI.Version4 types, as extension methods so callers can write value.ToAPI() or
 * value.ToAPPCIL(). Most methods only forward to the matching APIConverter.Convert overload; only
 * the seed sequence number conversion and the compound-state cast are written out here.
 */
using System;
using System.Text;

using APISIID = FSM5000FSIAPI.Version4.SIID;
using APPCILSIID = APPCIL.SIID;
using APPCIL;

using APISSN = FSM5000FSIAPI.Version4.SeedSequenceNumber;
using MPSTDSSN = LORLAFEN.SeedSequenceNumber;

using APPCILStateHandling = APPCIL.SIStateHandling;
using APIStateOfHandling = FSM5000FSIAPI.Version4.StateOfHandling;

using APIAdminState = FSM5000FSIAPI.Version4.SIAdminState;
using APPCILAdminState = APPCIL.AdminState;
using APILogicalState = FSM5000FSIAPI.Version4.SILogicalState;
using APPCILLogicalType = APPCIL.LogicalType;



namespace FSM5000FSI.Backend.APIConverterExtensionMethods
{
    internal static class APIConverterExtensions
    {
        /// <summary>
        /// An invalid LORLAFEN value becomes the API null value, not an API value built from its
        /// fields.
        /// </summary>
        internal static APISSN ToAPI(this MPSTDSSN value)
        {
            if (!value.IsValid)
                return APISSN.NullValue();
            // The width flag comes from the static LORLAFEN Is32Bit setting rather than from the
            // value, so every converted number carries the same width flag.
            return new APISSN(value.GetSeedValue(), value.GetSequenceValue(), MPSTDSSN.Is32Bit);
        }
        internal static APPCILSIID ToAPPCIL(this APISIID value)
        {
            return APIConverter.Convert(value);
        }
        internal static APISIID ToAPI(this APPCILSIID value)
        {
            return APIConverter.Convert(value);
        }
        internal static APIAdminState ToAPI(this APPCILAdminState value)
        {
            return APIConverter.Convert(value);
        }
        internal static APILogicalState ToAPI(this APPCILLogicalType value)
        {
            return APIConverter.Convert(value);
        }
        /// <summary>
        /// A plain cast of the underlying Value, which holds only while both compound-state types
        /// use the same numeric codes.
        /// </summary>
        internal static FSM5000FSIAPI.Version4.SICompoundState Convert(APPCIL.CompoundState value)
        {
            return (FSM5000FSIAPI.Version4.SICompoundState)value.Value;
        }

        internal static FSM5000FSIAPI.Version4.SICompoundState ToAPI(this APPCIL.CompoundState value)
        {
            return APIConverter.Convert(value);
        }

        internal static APIStateOfHandling ToAPI(this APPCILStateHandling value)
        {
            return APIConverter.Convert(value);
        }
    }
}
