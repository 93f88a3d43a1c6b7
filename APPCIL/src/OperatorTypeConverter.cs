using System;
using System.Runtime.InteropServices;
using APP;

namespace APPCIL
{
	public class OperatorTypeConverter
	{
		public class Entry
		{
			/// <summary>
			/// Native operator type, matched against OperatorType when the table is searched.
			/// </summary>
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
			// Cast by number, so both operator enums must keep the same values.
			APP.APP_OperatorTypeEnum result =
				(APP.APP_OperatorTypeEnum) value;

			return result;
		}


		public static APPCIL.OperatorTypeEnum Convert(APP.APP_OperatorTypeEnum value)
		{
			APPCIL.OperatorTypeEnum result = (APPCIL.OperatorTypeEnum) value;
			return result;
		}


		[return: MarshalAs(UnmanagedType.U1)]
		public static bool TestLoop(APPCIL.OperatorTypeEnum value, Entry[] entries)
		{
			APP_OperatorTypeEnum __temp1__ =
				ConvertWithTable(value, entries);

			// True when the value maps to a native code and back to the same value.
			bool result = (value == ConvertWithTable(__temp1__, entries));
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool TestLoopNumber(APPCIL.OperatorTypeEnum value, Entry[] entries)
		{
			int __temp1__ = (int) value;

			bool result =
				(__temp1__ == ((int) ((uint) (ConvertWithTable(value, entries)))));

			return result;
		}


		/// <summary>
		/// Linear search where the first match wins.
		/// </summary>
		private static APP_OperatorTypeEnum ConvertWithTable(APPCIL.OperatorTypeEnum value, Entry[] entries)
		{
			int __temp1__;
			int i;
			bool __temp2__;
			APP_OperatorTypeEnum result;

			for (
			  i = 0, __temp1__ = entries.Length, __temp2__ = ((i < __temp1__));
			  __temp2__;
			  i = i + 1, __temp2__ = ((i < __temp1__)))
			{
				APPCIL.OperatorTypeEnum __temp3__ = entries[i].OperatorType;

				if ((__temp3__ == value))
				{
					result = entries[i].AppOperatorType;
					return result;
				}
			}

			// With no matching entry, i equals entries.Length and this throws
			// IndexOutOfRangeException.
			result = entries[i].AppOperatorType;
			return result;
		}


		private static APPCIL.OperatorTypeEnum ConvertWithTable(APP.APP_OperatorTypeEnum value, Entry[] entries)
		{
			int __temp1__;
			int i;
			bool __temp2__;
			APPCIL.OperatorTypeEnum result;

			for (
			  i = 0, __temp1__ = entries.Length, __temp2__ = ((i < __temp1__));
			  __temp2__;
			  i = i + 1, __temp2__ = ((i < __temp1__)))
			{
				APP_OperatorTypeEnum __temp3__ = entries[i].AppOperatorType;

				if ((__temp3__ == value))
				{
					result = entries[i].OperatorType;
					return result;
				}
			}

			// As above, an unmatched code throws IndexOutOfRangeException.
			result = entries[i].OperatorType;
			return result;
		}
	}
}
