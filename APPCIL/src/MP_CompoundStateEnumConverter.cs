/*
 * Holds a name-by-name pairing of the listed MP_CompoundStateEnum members between the global and
 * APPCIL enums, and exposes checks over that pairing. Convert casts directly by number and never
 * reads the table, while TestLoop and TestLoopNumber pass a value together with the table to
 * CompoundStateEnumMapper. Together they let a caller confirm that the direct cast agrees with the
 * name pairing: when TestLoopNumber is true for a value, casting it gives the global member with
 * the same name.
 */
using System;

namespace APPCIL
{
    public class MP_CompoundStateEnumConverter
    {
        /// <summary>
        /// Each entry pairs a global member with the APPCIL member of the same name, with rows
        /// running from MP_ET_COMP_INVALID through MP_ET_LAST. The mapper scans this array from the
        /// start and stops at the first match. A value with no row here makes the scan index past
        /// the end and throw IndexOutOfRangeException. So if a member is added to either enum
        /// without a row here, its tests throw rather than return false.
        /// </summary>
        private static CompoundStateEnumMapper.Entry[] mEntries = new CompoundStateEnumMapper.Entry[]
        {
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_COMP_INVALID, MP_CompoundStateEnum.MP_ET_COMP_INVALID),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_FIRSTCOMPOUND, MP_CompoundStateEnum.MP_ET_FIRSTCOMPOUND),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_NORMAL_WALKTEST, MP_CompoundStateEnum.MP_ET_NORMAL_WALKTEST),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_TROUBLE_WALKTEST, MP_CompoundStateEnum.MP_ET_TROUBLE_WALKTEST),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_ACTIVATION_WALKTEST, MP_CompoundStateEnum.MP_ET_ACTIVATION_WALKTEST),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_ACTIVATION_FAILED_WALKTEST, MP_CompoundStateEnum.MP_ET_ACTIVATION_FAILED_WALKTEST),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_ON_WALKTEST, MP_CompoundStateEnum.MP_ET_ON_WALKTEST),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_OFF_WALKTEST, MP_CompoundStateEnum.MP_ET_OFF_WALKTEST),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_SUPERVISORY_WALKTEST, MP_CompoundStateEnum.MP_ET_SUPERVISORY_WALKTEST),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_WATER_WALKTEST, MP_CompoundStateEnum.MP_ET_WATER_WALKTEST),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_HEAT_WALKTEST, MP_CompoundStateEnum.MP_ET_HEAT_WALKTEST),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_SMOKE_WALKTEST, MP_CompoundStateEnum.MP_ET_SMOKE_WALKTEST),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_CHEMICAL_WALKTEST, MP_CompoundStateEnum.MP_ET_CHEMICAL_WALKTEST),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_FIRE_WALKTEST, MP_CompoundStateEnum.MP_ET_FIRE_WALKTEST),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_ALARM_WALKTEST, MP_CompoundStateEnum.MP_ET_ALARM_WALKTEST),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_NORMAL_BYPASS, MP_CompoundStateEnum.MP_ET_NORMAL_BYPASS),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_TROUBLE_BYPASS, MP_CompoundStateEnum.MP_ET_TROUBLE_BYPASS),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_ACTIVATION_BYPASS, MP_CompoundStateEnum.MP_ET_ACTIVATION_BYPASS),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_ACTIVATION_FAILED_BYPASS, MP_CompoundStateEnum.MP_ET_ACTIVATION_FAILED_BYPASS),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_ALARM_BYPASS, MP_CompoundStateEnum.MP_ET_ALARM_BYPASS),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_NORMAL_BLOCKED, MP_CompoundStateEnum.MP_ET_NORMAL_BLOCKED),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_TROUBLE_BLOCKED, MP_CompoundStateEnum.MP_ET_TROUBLE_BLOCKED),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_ACTIVATION_BLOCKED, MP_CompoundStateEnum.MP_ET_ACTIVATION_BLOCKED),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_ACTIVATION_FAILED_BLOCKED, MP_CompoundStateEnum.MP_ET_ACTIVATION_FAILED_BLOCKED),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_ALARM_BLOCKED, MP_CompoundStateEnum.MP_ET_ALARM_BLOCKED),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_NORMAL_DAY, MP_CompoundStateEnum.MP_ET_NORMAL_DAY),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_TROUBLE_DAY, MP_CompoundStateEnum.MP_ET_TROUBLE_DAY),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_WATER_DAY, MP_CompoundStateEnum.MP_ET_WATER_DAY),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_HEAT_DAY, MP_CompoundStateEnum.MP_ET_HEAT_DAY),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_SMOKE_DAY, MP_CompoundStateEnum.MP_ET_SMOKE_DAY),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_FIRE_DAY, MP_CompoundStateEnum.MP_ET_FIRE_DAY),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_ALARM_DAY, MP_CompoundStateEnum.MP_ET_ALARM_DAY),
	        new CompoundStateEnumMapper.Entry(global::MP_CompoundStateEnum.MP_ET_LAST, MP_CompoundStateEnum.MP_ET_LAST)
        };

        /// <summary>
        /// Maps by the underlying integer only, so a local value becomes whichever global member
        /// shares its number, whatever that member's name is. A number with no named member passes
        /// through as an unnamed enum value.
        /// </summary>
        public static global::MP_CompoundStateEnum Convert(MP_CompoundStateEnum value)
        {
	        return (global::MP_CompoundStateEnum)value;
        }

        /// <summary>
        /// Reverse of the cast above; it also does not consult mEntries.
        /// </summary>
        public static MP_CompoundStateEnum Convert(global::MP_CompoundStateEnum value)
        {
	        return (MP_CompoundStateEnum)value;
        }

        /// <summary>
        /// True when the global partner of the value in mEntries leads back to the same local
        /// value. A value that has no row throws instead of returning false.
        /// </summary>
        public static bool TestLoop(MP_CompoundStateEnum value)
        {
	        return CompoundStateEnumMapper.TestLoop(value, mEntries);
        }

        /// <summary>
        /// True when the global member with the same name has the same integer as value. For
        /// example, if the local member is 5 and its global namesake is 6, this returns false, and
        /// Convert would give a different member than the name pairing.
        /// </summary>
        public static bool TestLoopNumber(MP_CompoundStateEnum value)
        {
	        return CompoundStateEnumMapper.TestLoopNumber(value, mEntries);
        }
    }
}
