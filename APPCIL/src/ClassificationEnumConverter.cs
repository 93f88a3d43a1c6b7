/*
 * Converts between ClassificationEnum and APP_ClassificationEnum by numeric cast. It checks single
 * values against its own four-row table by passing that table to ClassificationConversionTable.
 */
using System;
using System.Runtime.InteropServices;
using APP;

namespace APPCIL
{
  public class ClassificationEnumConverter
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
    public static bool TestLoop(ClassificationEnum value)
    {
      return ClassificationConversionTable.TestLoop(value, mEntries);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool TestLoopNumber(ClassificationEnum value)
    {
      return ClassificationConversionTable.TestLoopNumber(value, mEntries);
    }

    /// <summary>
    /// Each row pairs same-named members of both enums, so TestLoopNumber(v) is true only when v's
    /// external twin has v's number. A value with no row makes the table search run past the end
    /// and throw IndexOutOfRangeException.
    /// </summary>
    static ClassificationConversionTable.Entry[] mEntries =
    {
    new ClassificationConversionTable.Entry(APP_ClassificationEnum.ClassificationInvalid,ClassificationEnum.ClassificationInvalid),
    new ClassificationConversionTable.Entry(APP_ClassificationEnum.ClassificationInformation,ClassificationEnum.ClassificationInformation),
    new ClassificationConversionTable.Entry(APP_ClassificationEnum.ClassificationOperatorRequest,ClassificationEnum.ClassificationOperatorRequest),
    new ClassificationConversionTable.Entry(APP_ClassificationEnum.ClassificationLastEntry,ClassificationEnum.ClassificationLastEntry)};
  }
}
