using System;
using System.Runtime.InteropServices;
using APP;

namespace APPCIL
{
  public class TimeChangeConversionTable
  {
    /// <summary>
    /// Plain numeric cast; the entry table is not consulted, so both enums must keep matching
    /// numbers.
    /// </summary>
    public static TimeChangeC.TimeChangeTypeE Convert(TimeChangeType value)
    {
      return ((TimeChangeC.TimeChangeTypeE)value);
    }

    public static TimeChangeType Convert(TimeChangeC.TimeChangeTypeE value)
    {
      return ((TimeChangeType)value);
    }

    /// <summary>
    /// Converts to the external enum and back through the table; true only when the pair maps
    /// one-to-one, false for a value the table has no row for.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool TestLoop(TimeChangeType value, Entry[] entries)
    {
      if (!Array.Exists(entries, entry => entry.InternalValue == value))
        return false;
      TimeChangeC.TimeChangeTypeE externalValue = ConvertWithTable(value, entries);
      return (value == ConvertWithTable(externalValue, entries));
    }

    /// <summary>
    /// True when the table pairs the value with an external member of the same number, which the
    /// casts in Convert assume; false for a value the table has no row for.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool TestLoopNumber(TimeChangeType value, Entry[] entries)
    {
      if (!Array.Exists(entries, entry => entry.InternalValue == value))
        return false;
      return ((int)value == (int)ConvertWithTable(value, entries));
    }

    /// <summary>
    /// Linear search for the first matching row. With no match the index ends at entries.Length and
    /// the indexing throws IndexOutOfRangeException.
    /// </summary>
    private static TimeChangeC.TimeChangeTypeE ConvertWithTable(TimeChangeType value, Entry[] entries)
    {
      int index = 0;
      while ((index < entries.Length) && (entries[index].InternalValue != value))
      {
        index++;
      }
      return entries[index].ExternalValue;
    }

    private static TimeChangeType ConvertWithTable(TimeChangeC.TimeChangeTypeE value, Entry[] entries)
    {
      int index = 0;
      while ((index < entries.Length) && (entries[index].ExternalValue != value))
      {
        index++;
      }
      return entries[index].InternalValue;
    }

    /// <summary>
    /// One pair of corresponding values; duplicate rows resolve to the first match.
    /// </summary>
    public class Entry
    {
      public TimeChangeC.TimeChangeTypeE ExternalValue;
      public TimeChangeType InternalValue;

      public Entry(TimeChangeC.TimeChangeTypeE externalValue, TimeChangeType internalValue)
      {
        ExternalValue = externalValue;
        InternalValue = internalValue;
      }
    }
  }
}
