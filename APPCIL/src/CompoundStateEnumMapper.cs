/*
 * Converts between the APPCIL and global MP_CompoundStateEnum types in two ways: a plain numeric
 * cast, or a linear search through an Entry table supplied by the caller, where each entry pairs
 * one value of each type. The two test methods use the private table lookups. TestLoop goes from
 * local to global and back again, and TestLoopNumber compares the number of the global value found
 * in the table with the number of the local value.
 */
using System;

namespace APPCIL
{
    public class CompoundStateEnumMapper
    {
        public class Entry
        {
	        public global::MP_CompoundStateEnum GlobalValue;
	        public MP_CompoundStateEnum LocalValue;

	        public Entry(global::MP_CompoundStateEnum globalValue, MP_CompoundStateEnum localValue)
	        {
		        GlobalValue = globalValue;
		        LocalValue = localValue;
	        }
        }

        /// <summary>
        /// Casts by underlying number and does not consult any table.
        /// </summary>
        public static global::MP_CompoundStateEnum Convert(MP_CompoundStateEnum value)
        {
	        return (global::MP_CompoundStateEnum)value;
        }

        public static MP_CompoundStateEnum Convert(global::MP_CompoundStateEnum value)
        {
	        return (MP_CompoundStateEnum)value;
        }

        public static bool TestLoop(MP_CompoundStateEnum value, Entry[] entries)
        {
	        global::MP_CompoundStateEnum converted = ConvertWithTable(value, entries);
	        return value == ConvertWithTable(converted, entries);
        }

        public static bool TestLoopNumber(MP_CompoundStateEnum value, Entry[] entries)
        {
	        return (int)value == (int)ConvertWithTable(value, entries);
        }

        private static global::MP_CompoundStateEnum ConvertWithTable(MP_CompoundStateEnum value, Entry[] entries)
        {
	        int index;
	        // Stops at the first entry whose LocalValue matches, so when values are duplicated the
	        // earliest entry wins. If nothing matches, index ends at entries.Length, for example 3
	        // for a three-entry table, and entries[3] then throws IndexOutOfRangeException.
	        for (index = 0; index < entries.Length; index++)
	        {
		        if (entries[index].LocalValue == value)
		        {
			        break;
		        }
	        }

	        return entries[index].GlobalValue;
        }

        private static MP_CompoundStateEnum ConvertWithTable(global::MP_CompoundStateEnum value, Entry[] entries)
        {
	        int index;
	        for (index = 0; index < entries.Length; index++)
	        {
		        if (entries[index].GlobalValue == value)
		        {
			        break;
		        }
	        }

	        return entries[index].LocalValue;
        }
    }
}
