/*
 * Maps operator types between the APPCIL and APP enumerations. Convert casts directly, so it
 * relies on both enums using the same numbers. TestLoop and TestLoopNumber check a table of Entry
 * pairs: one maps a value through the table and back, and the other compares the table's result
 * number with the value's own number.
 */
using System;
using System.Runtime.InteropServices;
using APP;

namespace APPCIL
{
	public class OperatorTypeConverter
	{
		public class Entry
		{
			public APP.APP_OperatorTypeEnum AppOperatorType;
			public APPCIL.OperatorTypeEnum OperatorType;

			public Entry(APP.APP_OperatorTypeEnum ExternalValue, APPCIL.OperatorTypeEnum InternalValue)
			{
				this.AppOperatorType = ExternalValue;
				this.OperatorType = InternalValue;
			}
		}


		public static APP.APP_OperatorTypeEnum Convert(APPCIL.OperatorTypeEnum value)
		{
			// A plain cast keeps the underlying integer, so the result is the APP member with the
			// same number.
			return (APP.APP_OperatorTypeEnum) value;
		}


		public static APPCIL.OperatorTypeEnum Convert(APP.APP_OperatorTypeEnum value)
		{
			return (APPCIL.OperatorTypeEnum) value;
		}


		/// <summary>
		/// The bool is marshalled as a single byte when this method is called through interop.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool TestLoop(APPCIL.OperatorTypeEnum value, Entry[] entries)
		{
			APP_OperatorTypeEnum externalValue =
				ConvertWithTable(value, entries);

			// Only true when the table sends the value back to itself, for example A to X and then
			// X to A.
			return (value == ConvertWithTable(externalValue, entries));
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool TestLoopNumber(APPCIL.OperatorTypeEnum value, Entry[] entries)
		{
			int number = (int) value;

			// Holds when the table maps the value to the APP member with the same number, which
			// matches what the casting Convert gives.
			return (number == ((int) (ConvertWithTable(value, entries))));
		}


		private static APP_OperatorTypeEnum ConvertWithTable(APPCIL.OperatorTypeEnum value, Entry[] entries)
		{
			int length;
			int i;
			bool inRange;
			APP_OperatorTypeEnum result;

			// Scans the table from the start and returns the first entry whose APPCIL value
			// matches, so an earlier duplicate hides later ones.
			for (
			  i = 0, length = entries.Length, inRange = ((i < length));
			  inRange;
			  i = i + 1, inRange = ((i < length)))
			{
				APPCIL.OperatorTypeEnum operatorType = entries[i].OperatorType;

				if ((operatorType == value))
				{
					result = entries[i].AppOperatorType;
					return result;
				}
			}

			result = entries[i].AppOperatorType;
			return result;
		}


		private static APPCIL.OperatorTypeEnum ConvertWithTable(APP.APP_OperatorTypeEnum value, Entry[] entries)
		{
			int length;
			int i;
			bool inRange;
			APPCIL.OperatorTypeEnum result;

			// Mirror of the scan above, matching on the APP value and returning the first matching
			// entry's APPCIL value.
			for (
			  i = 0, length = entries.Length, inRange = ((i < length));
			  inRange;
			  i = i + 1, inRange = ((i < length)))
			{
				APP_OperatorTypeEnum operatorType = entries[i].AppOperatorType;

				if ((operatorType == value))
				{
					result = entries[i].OperatorType;
					return result;
				}
			}

			result = entries[i].OperatorType;
			return result;
		}
	}
}
