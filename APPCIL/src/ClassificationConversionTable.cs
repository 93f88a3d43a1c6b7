/*
 * Maps ClassificationEnum to and from APP_ClassificationEnum in two ways: by casting the
 * underlying number, or by searching a caller's Entry array of pairs. The TestLoop methods check a
 * table against the casts. TestLoop checks the round trip from internal to external and back, and
 * TestLoopNumber checks that a value and its external partner share a number.
 */
using System;
using System.Runtime.InteropServices;
using APP;

namespace APPCIL
{
  public class ClassificationConversionTable
  {
    public static APP_ClassificationEnum Convert(ClassificationEnum value)
    {
      return ((APP_ClassificationEnum)value);
    }

    public static ClassificationEnum Convert(APP_ClassificationEnum value)
    {
      return ((ClassificationEnum)value);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool TestLoop(ClassificationEnum value, Entry[] entries)
    {
      APP_ClassificationEnum externalValue = ConvertWithTable(value, entries);
      // The reverse search returns the first row with that external value. If two rows share an
      // external value, the round trip can land on another internal value and give false. E.g.
      // Information in row 1 maps out and back to row 1, giving true.
      return (value == ConvertWithTable(externalValue, entries));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool TestLoopNumber(ClassificationEnum value, Entry[] entries)
    {
      return ((int)value == (int)ConvertWithTable(value, entries));
    }

    private static APP_ClassificationEnum ConvertWithTable(ClassificationEnum value, Entry[] entries)
    {
      int index = 0;
      // Searches linearly for the first matching row. With no match, or an empty array, index
      // reaches entries.Length and the indexer below throws IndexOutOfRangeException.
      while ((index < entries.Length) && (entries[index].InternalValue != value))
      {
        index++;
      }
      return entries[index].ExternalValue;
    }

    private static ClassificationEnum ConvertWithTable(APP_ClassificationEnum value, Entry[] entries)
    {
      int index = 0;
      while ((index < entries.Length) && (entries[index].ExternalValue != value))
      {
        index++;
      }
      return entries[index].InternalValue;
    }

    public class Entry
    {
      public APP_ClassificationEnum ExternalValue;
      public ClassificationEnum InternalValue;

      public Entry(APP_ClassificationEnum externalValue, ClassificationEnum internalValue)
      {
        ExternalValue = externalValue;
        InternalValue = internalValue;
      }
    }
  }
}
