/*
 * Translates MP_LogicalTypeEnum values between the APPCIL namespace and the global namespace.
 * Convert does this by casting the underlying number. The private ConvertWithTable overloads
 * instead scan an Entry array for the first matching member. TestLoop sends a value through the
 * table and back and reports whether it returns unchanged, while TestLoopNumber reports whether
 * its global partner in the table has the same integer value.
 */
using System;

namespace APPCIL
{
    public class LogicalTypeEnumMapper
    {
        public class Entry
        {
	        public global::MP_LogicalTypeEnum GlobalValue;
	        public MP_LogicalTypeEnum LocalValue;

	        public Entry(global::MP_LogicalTypeEnum globalValue, MP_LogicalTypeEnum localValue)
	        {
		        GlobalValue = globalValue;
		        LocalValue = localValue;
	        }
        }

        public static global::MP_LogicalTypeEnum Convert(MP_LogicalTypeEnum value)
        {
	        return (global::MP_LogicalTypeEnum)value;
        }

        public static MP_LogicalTypeEnum Convert(global::MP_LogicalTypeEnum value)
        {
	        return (MP_LogicalTypeEnum)value;
        }

        public static bool TestLoop(MP_LogicalTypeEnum value, Entry[] entries)
        {
	        global::MP_LogicalTypeEnum converted = ConvertWithTable(value, entries);
	        // If two entries share the global value found in the first lookup, the reverse lookup
	        // returns the LocalValue of the earlier entry, so TestLoop returns false for the later
	        // one.
	        return value == ConvertWithTable(converted, entries);
        }

        public static bool TestLoopNumber(MP_LogicalTypeEnum value, Entry[] entries)
        {
	        return (int)value == (int)ConvertWithTable(value, entries);
        }

        private static global::MP_LogicalTypeEnum ConvertWithTable(MP_LogicalTypeEnum value, Entry[] entries)
        {
	        int index;
	        for (index = 0; index < entries.Length; index++)
	        {
		        if (entries[index].LocalValue == value)
		        {
			        break;
		        }
	        }

	        return entries[index].GlobalValue;
        }

        private static MP_LogicalTypeEnum ConvertWithTable(global::MP_LogicalTypeEnum value, Entry[] entries)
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
