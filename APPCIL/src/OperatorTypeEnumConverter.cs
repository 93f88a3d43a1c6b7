/*
 * Converts between OperatorTypeEnum and APP_OperatorTypeEnum by numeric cast. For TestLoop and
 * TestLoopNumber, it hands each value and its own five-row table of pairs to
 * OperatorTypeConverter.
 */
using System;
using System.Runtime.InteropServices;
using APP;

namespace APPCIL
{
  public class OperatorTypeEnumConverter
  {
    public static APP_OperatorTypeEnum Convert(OperatorTypeEnum value)
    {
      return ((APP_OperatorTypeEnum)value);
    }

    public static OperatorTypeEnum Convert(APP_OperatorTypeEnum value)
    {
      return ((OperatorTypeEnum)value);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool TestLoop(OperatorTypeEnum value)
    {
      return OperatorTypeConverter.TestLoop(value, mEntries);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool TestLoopNumber(OperatorTypeEnum value)
    {
      return OperatorTypeConverter.TestLoopNumber(value, mEntries);
    }

    /// <summary>
    /// Each row pairs an APP_ member with the OperatorTypeEnum member of the same name minus the
    /// APP_ prefix, ending with the OPERATOR_LAST pair.
    /// </summary>
    static OperatorTypeConverter.Entry[] mEntries =
    {
      new OperatorTypeConverter.Entry(APP_OperatorTypeEnum.APP_FSI_GENERIC,OperatorTypeEnum.FSI_GENERIC),
      new OperatorTypeConverter.Entry(APP_OperatorTypeEnum.APP_UGM2040,OperatorTypeEnum.UGM2040),
      new OperatorTypeConverter.Entry(APP_OperatorTypeEnum.APP_UGM2040_FBF,OperatorTypeEnum.UGM2040_FBF),
      new OperatorTypeConverter.Entry(APP_OperatorTypeEnum.APP_OPC,OperatorTypeEnum.OPC),
      new OperatorTypeConverter.Entry(APP_OperatorTypeEnum.APP_OPERATOR_LAST,OperatorTypeEnum.OPERATOR_LAST)};
  }
}
