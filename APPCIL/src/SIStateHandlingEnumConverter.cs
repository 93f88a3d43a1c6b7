/*
 * Converts SIStateHandlingEnum to and from APP_SIStateHandlingEnum by numeric cast. It checks
 * single values against its own ten-row table by handing that table to
 * SIStateHandlingConversionTable.
 */
using System;
using System.Runtime.InteropServices;
using APP;

namespace APPCIL
{
  public class SIStateHandlingEnumConverter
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
    public static bool TestLoop(SIStateHandlingEnum value)
    {
      // True when the value maps out and back to itself through mEntries. A value with no row
      // makes the table search run past the end and throw IndexOutOfRangeException.
      return SIStateHandlingConversionTable.TestLoop(value, mEntries);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool TestLoopNumber(SIStateHandlingEnum value)
    {
      // Example: for SIStateHandlingAcknowledged, row 2 yields
      // APP_SIStateHandlingEnum.SIStateHandlingAcknowledged. The result is true only if both
      // members have the same number, which the casts in Convert rely on.
      return SIStateHandlingConversionTable.TestLoopNumber(value, mEntries);
    }

    /// <summary>
    /// Holds one row per state, from Invalid through the combined removed, acknowledged and reset
    /// states to LastEntry, each pairing members of the same name. Row order decides only which row
    /// a search hits first.
    /// </summary>
    static SIStateHandlingConversionTable.Entry[] mEntries =
    {
      new SIStateHandlingConversionTable.Entry(APP_SIStateHandlingEnum.SIStateHandlingInvalid,SIStateHandlingEnum.SIStateHandlingInvalid),
      new SIStateHandlingConversionTable.Entry(APP_SIStateHandlingEnum.SIStateHandlingNew,SIStateHandlingEnum.SIStateHandlingNew),
      new SIStateHandlingConversionTable.Entry(APP_SIStateHandlingEnum.SIStateHandlingAcknowledged,SIStateHandlingEnum.SIStateHandlingAcknowledged),
      new SIStateHandlingConversionTable.Entry(APP_SIStateHandlingEnum.SIStateHandlingReset,SIStateHandlingEnum.SIStateHandlingReset),
      new SIStateHandlingConversionTable.Entry(APP_SIStateHandlingEnum.SIStateHandlingResetAndAcknowledged,SIStateHandlingEnum.SIStateHandlingResetAndAcknowledged),
      new SIStateHandlingConversionTable.Entry(APP_SIStateHandlingEnum.SIStateHandlingRemoved,SIStateHandlingEnum.SIStateHandlingRemoved),
      new SIStateHandlingConversionTable.Entry(APP_SIStateHandlingEnum.SIStateHandlingRemovedAndAcknowledged,SIStateHandlingEnum.SIStateHandlingRemovedAndAcknowledged),
      new SIStateHandlingConversionTable.Entry(APP_SIStateHandlingEnum.SIStateHandlingRemovedAndReset,SIStateHandlingEnum.SIStateHandlingRemovedAndReset),
      new SIStateHandlingConversionTable.Entry(APP_SIStateHandlingEnum.SIStateHandlingRemovedAcknowledgedAndReset,SIStateHandlingEnum.SIStateHandlingRemovedAcknowledgedAndReset),
      new SIStateHandlingConversionTable.Entry(APP_SIStateHandlingEnum.SIStateHandlingLastEntry,SIStateHandlingEnum.SIStateHandlingLastEntry)};
  }
}
