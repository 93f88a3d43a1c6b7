/*
 * Pairs each listed MP_SITypeEnum member in the global namespace with the member of the same name
 * in the APPCIL namespace, and offers conversion and consistency checks over that pairing. Convert
 * works purely by numeric cast in both directions and ignores the table. TestLoop and
 * TestLoopNumber hand a value, together with the static table, to SiTypeEnumMapper, so their
 * result comes from how that class handles the rows. The table is built once, during type
 * initialization, and every call shares it.
 */
using System;

namespace APPCIL
{
    public class MP_SITypeEnumConverter
    {
        /// <summary>
        /// Rows run from MP_SI_INVALID to MP_SI_LAST and then also cover MP_SI_UNITTEST and
        /// MP_SI_DUMMY, so values listed after MP_SI_LAST can be checked too. Each row names the
        /// same member on both sides. If a row paired members with different names, the pairing
        /// would disagree with the numeric cast in Convert whenever those two members have
        /// different numbers. The array is private and is not reassigned anywhere in this class.
        /// </summary>
        private static SiTypeEnumMapper.Entry[] mEntries = new SiTypeEnumMapper.Entry[]
        {
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_INVALID, MP_SITypeEnum.MP_SI_INVALID),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_PANEL, MP_SITypeEnum.MP_SI_PANEL),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_POINT, MP_SITypeEnum.MP_SI_POINT),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_MODULE, MP_SITypeEnum.MP_SI_MODULE),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_COUPLER, MP_SITypeEnum.MP_SI_COUPLER),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_CONTROL, MP_SITypeEnum.MP_SI_CONTROL),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_INPUT, MP_SITypeEnum.MP_SI_INPUT),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_CITYTIE, MP_SITypeEnum.MP_SI_CITYTIE),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_FIREEXTINGUISHER, MP_SITypeEnum.MP_SI_FIREEXTINGUISHER),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_SOUNDER, MP_SITypeEnum.MP_SI_SOUNDER),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_STROBE, MP_SITypeEnum.MP_SI_STROBE),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_NAC, MP_SITypeEnum.MP_SI_NAC),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_BUZZER, MP_SITypeEnum.MP_SI_BUZZER),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_AUXPOWER, MP_SITypeEnum.MP_SI_AUXPOWER),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_BATTERY, MP_SITypeEnum.MP_SI_BATTERY),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_MAINPOWER, MP_SITypeEnum.MP_SI_MAINPOWER),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_RAILPOWER, MP_SITypeEnum.MP_SI_RAILPOWER),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_GROUND, MP_SITypeEnum.MP_SI_GROUND),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_MONITORING, MP_SITypeEnum.MP_SI_MONITORING),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_DOORHOLDER, MP_SITypeEnum.MP_SI_DOORHOLDER),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_HVAC, MP_SITypeEnum.MP_SI_HVAC),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_KEYDEPOT, MP_SITypeEnum.MP_SI_KEYDEPOT),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_FBF, MP_SITypeEnum.MP_SI_FBF),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_DIALER, MP_SITypeEnum.MP_SI_DIALER),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_STATUS, MP_SITypeEnum.MP_SI_STATUS),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_PRINTER, MP_SITypeEnum.MP_SI_PRINTER),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_RAMV, MP_SITypeEnum.MP_SI_RAMV),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_NETWORK, MP_SITypeEnum.MP_SI_NETWORK),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_TRANSFER, MP_SITypeEnum.MP_SI_TRANSFER),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_DIAGNOSTICS, MP_SITypeEnum.MP_SI_DIAGNOSTICS),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_HISTORY, MP_SITypeEnum.MP_SI_HISTORY),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_ADDRESSCARD, MP_SITypeEnum.MP_SI_ADDRESSCARD),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_ALARMCOUNTER, MP_SITypeEnum.MP_SI_ALARMCOUNTER),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_FAT, MP_SITypeEnum.MP_SI_FAT),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_DAMPER, MP_SITypeEnum.MP_SI_DAMPER),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_LOOP, MP_SITypeEnum.MP_SI_LOOP),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_CANBUS, MP_SITypeEnum.MP_SI_CANBUS),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_SET, MP_SITypeEnum.MP_SI_SET),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_COUNTER, MP_SITypeEnum.MP_SI_COUNTER),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_TIMER, MP_SITypeEnum.MP_SI_TIMER),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_ZONE, MP_SITypeEnum.MP_SI_ZONE),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_LOOP_SET, MP_SITypeEnum.MP_SI_LOOP_SET),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_WT_GROUP, MP_SITypeEnum.MP_SI_WT_GROUP),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_CONV_ZONE, MP_SITypeEnum.MP_SI_CONV_ZONE),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_BYPASS_GROUP, MP_SITypeEnum.MP_SI_BYPASS_GROUP),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_BLOCK_GROUP, MP_SITypeEnum.MP_SI_BLOCK_GROUP),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_INPUT_GROUP, MP_SITypeEnum.MP_SI_INPUT_GROUP),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_OUTPUT_GROUP, MP_SITypeEnum.MP_SI_OUTPUT_GROUP),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_USER, MP_SITypeEnum.MP_SI_USER),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_DISPLAY, MP_SITypeEnum.MP_SI_DISPLAY),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_TC_CHANNEL, MP_SITypeEnum.MP_SI_TC_CHANNEL),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_DOWNLOAD, MP_SITypeEnum.MP_SI_DOWNLOAD),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_NETWORKNODE, MP_SITypeEnum.MP_SI_NETWORKNODE),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_NETWORK_LINE, MP_SITypeEnum.MP_SI_NETWORK_LINE),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_TOPOLOGY, MP_SITypeEnum.MP_SI_TOPOLOGY),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_NETADDRESS, MP_SITypeEnum.MP_SI_NETADDRESS),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_REDUNDANT_TRANSFER, MP_SITypeEnum.MP_SI_REDUNDANT_TRANSFER),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_VAS, MP_SITypeEnum.MP_SI_VAS),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_VIRTUAL, MP_SITypeEnum.MP_SI_VIRTUAL),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_LAST, MP_SITypeEnum.MP_SI_LAST),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_UNITTEST, MP_SITypeEnum.MP_SI_UNITTEST),
	        new SiTypeEnumMapper.Entry(global::MP_SITypeEnum.MP_SI_DUMMY, MP_SITypeEnum.MP_SI_DUMMY)
        };

        /// <summary>
        /// Relies on the two enums giving the same number to each member with the same name, and
        /// the cast itself performs no check. An integer that has no named member in the target
        /// enum still comes out as an unnamed value rather than raising an exception.
        /// </summary>
        public static global::MP_SITypeEnum Convert(MP_SITypeEnum value)
        {
	        return (global::MP_SITypeEnum)value;
        }

        /// <summary>
        /// Reverse of the cast above, with the same reliance on matching numbers. The table-based
        /// checks below do not run here, so a caller who wants a value checked must call them
        /// separately.
        /// </summary>
        public static MP_SITypeEnum Convert(global::MP_SITypeEnum value)
        {
	        return (MP_SITypeEnum)value;
        }

        /// <summary>
        /// Passes value with mEntries to SiTypeEnumMapper.TestLoop and returns its answer
        /// unchanged. This class adds no handling of its own for a value that is missing from the
        /// table.
        /// </summary>
        public static bool TestLoop(MP_SITypeEnum value)
        {
	        return SiTypeEnumMapper.TestLoop(value, mEntries);
        }

        /// <summary>
        /// Same delegation as TestLoop, but to SiTypeEnumMapper.TestLoopNumber and again with the
        /// shared mEntries, so both checks always look at the same rows.
        /// </summary>
        public static bool TestLoopNumber(MP_SITypeEnum value)
        {
	        return SiTypeEnumMapper.TestLoopNumber(value, mEntries);
        }
    }
}
