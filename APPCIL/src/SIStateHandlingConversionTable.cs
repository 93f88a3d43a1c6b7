/*
 * Translates SIStateHandlingEnum values to APP_SIStateHandlingEnum and back, either by casting the
 * number directly or through a caller-supplied Entry array. TestLoop maps a value out through the
 * table and back. TestLoopNumber compares a value's number with that of its external partner,
 * which shows whether the plain casts agree with the table.
 */
using System;
using System.Runtime.InteropServices;
using APP;

namespace APPCIL
{
  public class SIStateHandlingConversionTable
  {
    public static APP_SIStateHandlingEnum Convert(SIStateHandlingEnum value)
    {
      return ((APP_SIStateHandlingEnum)value);
    }

    public static SIStateHandlingEnum Convert(APP_SIStateHandlingEnum value)
    {
      return ((SIStateHandlingEnum)value);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool TestLoop(SIStateHandlingEnum value, Entry[] entries)
    {
      APP_SIStateHandlingEnum externalValue = ConvertWithTable(value, entries);
      return (value == ConvertWithTable(externalValue, entries));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool TestLoopNumber(SIStateHandlingEnum value, Entry[] entries)
    {
      // E.g. a row pairing internal 2 with external 3 makes this false, while TestLoop for that
      // value can still be true.
      return ((int)value == (int)ConvertWithTable(value, entries));
    }

    private static APP_SIStateHandlingEnum ConvertWithTable(SIStateHandlingEnum value, Entry[] entries)
    {
      int index = 0;
      while ((index < entries.Length) && (entries[index].InternalValue != value))
      {
        index++;
      }
      return entries[index].ExternalValue;
    }

    private static SIStateHandlingEnum ConvertWithTable(APP_SIStateHandlingEnum value, Entry[] entries)
    {
      // Returns the first row whose external value matches. With no match, index equals
      // entries.Length and the indexer throws IndexOutOfRangeException.
      int index = 0;
      while ((index < entries.Length) && (entries[index].ExternalValue != value))
      {
        index++;
      }
      return entries[index].InternalValue;
    }

    public class Entry
    {
      public APP_SIStateHandlingEnum ExternalValue;
      public SIStateHandlingEnum InternalValue;

      public Entry(APP_SIStateHandlingEnum externalValue, SIStateHandlingEnum internalValue)
      {
        ExternalValue = externalValue;
        InternalValue = internalValue;
      }
    }
  }
}
