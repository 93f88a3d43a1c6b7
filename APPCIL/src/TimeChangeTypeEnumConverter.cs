/*
 * Converts between TimeChangeType and TimeChangeC.TimeChangeTypeE by numeric cast. It checks
 * single values against a six-row table through TimeChangeConversionTable.
 */
using System;
using System.Runtime.InteropServices;
using APP;

namespace APPCIL
{
  public class TimeChangeTypeEnumConverter
  {
    public static TimeChangeC.TimeChangeTypeE Convert(TimeChangeType value)
    {
      return ((TimeChangeC.TimeChangeTypeE)value);
    }

    public static TimeChangeType Convert(TimeChangeC.TimeChangeTypeE value)
    {
      return ((TimeChangeType)value);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool TestLoop(TimeChangeType value)
    {
      return TimeChangeConversionTable.TestLoop(value, mEntries);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool TestLoopNumber(TimeChangeType value)
    {
      return TimeChangeConversionTable.TestLoopNumber(value, mEntries);
    }

    /// <summary>
    /// The table has no row for TCT_NO_TYPE, the type set by TimeChange's default constructor.
    /// TestLoop and TestLoopNumber therefore return false for it, because TimeChangeConversionTable
    /// first checks that a row exists instead of running its search past the end.
    /// </summary>
    static TimeChangeConversionTable.Entry[] mEntries =
    {
      new TimeChangeConversionTable.Entry(TimeChangeC.TimeChangeTypeE.TCT_LOCAL_TIME_CHANGE,TimeChangeType.TCT_LOCAL_TIME_CHANGE),
      new TimeChangeConversionTable.Entry(TimeChangeC.TimeChangeTypeE.TCT_TIME_CHANGE_INFO_NET,TimeChangeType.TCT_TIME_CHANGE_INFO_NET),
      new TimeChangeConversionTable.Entry(TimeChangeC.TimeChangeTypeE.TCT_NET_TIME_CHANGE,TimeChangeType.TCT_NET_TIME_CHANGE),
      new TimeChangeConversionTable.Entry(TimeChangeC.TimeChangeTypeE.TCT_LOCAL_TIME_CHANGE_INFO,TimeChangeType.TCT_LOCAL_TIME_CHANGE_INFO),
      new TimeChangeConversionTable.Entry(TimeChangeC.TimeChangeTypeE.TCT_TIMEZONE_CHANGE,TimeChangeType.TCT_TIMEZONE_CHANGE),
      new TimeChangeConversionTable.Entry(TimeChangeC.TimeChangeTypeE.TCT_DST_CHANGE,TimeChangeType.TCT_DST_CHANGE)};
  }
}
