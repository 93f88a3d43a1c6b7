/*
 * Defines the parts of a monitoring datagram: version, type, property, fragment number and
 * parameter bytes. Each part is a small serializable class with copy, value and default
 * constructors, and the byte-valued parts default to 0. MonitoringDtg derives from
 * SerializableDatagram and exposes the five parts through read-only properties backed by private
 * fields.
 */
using System;

namespace APPCIL
{
  [Serializable]
  public class MonitoringVersion
  {
    public MonitoringVersion(MonitoringVersion copy)
    {
      mVersion = copy.mVersion;
    }

    public MonitoringVersion(
        byte version
        )
    {
      mVersion = version;
    }

    public MonitoringVersion()
    {
      mVersion = 0;
    }

    public byte   Value
    {
      get { return mVersion; }
      set { mVersion = value; }
    }

    private byte        mVersion;
  }

  [Serializable]
  public class MonitoringDtgType
  {
    public MonitoringDtgType(MonitoringDtgType copy)
    {
      mType = copy.mType;
    }

    public MonitoringDtgType(
        byte type
        )
    {
      mType = type;
    }

    public MonitoringDtgType()
    {
      mType = 0;
    }

    public byte   Value
    {
      get { return mType; }
      set { mType = value; }
    }

    private byte        mType;
  }

  [Serializable]
  public class MonitoringProperty
  {
    /// <summary>
    /// Shares copy's array instead of cloning it, so writing an element through either instance's
    /// Value changes both.
    /// </summary>
    public MonitoringProperty(
        MonitoringProperty copy
        )
    {
        mValue = copy.mValue;
    }

    public MonitoringProperty(
        ushort[] value
        )
    {
        mValue = value;
    }

    public MonitoringProperty()
    {
      // Creates four zero elements, matching the four fields ToString prints.
      mValue = new ushort[4];
    }

    public ushort[]   Value
    {
        get { return (mValue); }
    }

    /// <summary>
    /// Prints the first four elements joined by dots, e.g. {1,2,0,7} gives 1.2.0.7. An array
    /// shorter than four throws IndexOutOfRangeException, and any extra elements are left out.
    /// </summary>
    public override String ToString()
    {
      return (String.Format("{0}.{1}.{2}.{3}", 
        mValue[0], mValue[1], mValue[2], mValue[3]));
    }

    private ushort[]      mValue;
  }

  [Serializable]
  public class MonitoringDtgFragmentation
  {
    public MonitoringDtgFragmentation(MonitoringDtgFragmentation copy)
    {
      mFragmentNum = copy.mFragmentNum;
    }

    public MonitoringDtgFragmentation(
        byte fragmentNum
        )
    {
      mFragmentNum = fragmentNum;
    }

    public MonitoringDtgFragmentation()
    {
      mFragmentNum = 0;
    }

    public byte   Value
    {
      get { return mFragmentNum; }
      set { mFragmentNum = value; }
    }

    private byte        mFragmentNum;
  }

  [Serializable]
  public class MonitoringDtgParam
  {
    public MonitoringDtgParam(
        MonitoringDtgParam copy
        )
    {
        // Shares the buffer reference, just as MonitoringProperty's copy constructor shares its
        // array.
        mDataBuffer = copy.mDataBuffer;
    }

    public MonitoringDtgParam(
        byte[] value
        )
    {
        mDataBuffer = value;
    }

    /// <summary>
    /// Leaves the buffer null until Value is set.
    /// </summary>
    public MonitoringDtgParam()
    {

    }

    public byte[]   Value
    {
        set { mDataBuffer = value; }
        get { return (mDataBuffer); }
    }

    private byte[]      mDataBuffer;
  }

  public class MonitoringDtg : SerializableDatagram
  {
    /// <summary>
    /// The five getters return the stored part objects themselves, so a caller changes the datagram
    /// by writing through those objects.
    /// </summary>
    public MonitoringVersion      Version
    {
      get { return version; }
    }

    public MonitoringDtgType      DtgType
    {
      get { return dtgType; }
    }

    public MonitoringProperty     Property
    {
      get { return mproperty; }
    }

    public MonitoringDtgFragmentation   Fragmentation
    {
      get { return fragmentation; }
    }

    public MonitoringDtgParam           Parameter
    {
      get { return param; }
    }

    private MonitoringVersion           version;
    private MonitoringDtgType           dtgType;
    private MonitoringProperty          mproperty;
    private MonitoringDtgFragmentation  fragmentation;
    private MonitoringDtgParam          param;
  }
}
