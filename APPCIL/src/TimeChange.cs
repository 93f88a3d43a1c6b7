/*
 * Describes one time change of a given TimeChangeType. A local time change carries new and old
 * times, a time-zone change carries new and old zone numbers, and a DST change carries the new DST
 * flag. Each constructor sets the type and only the fields of that kind, leaving the others at
 * their defaults. The getters expose these fields read-only, while ChangeType can be reassigned
 * without touching the stored data.
 */
using System;
using System.Runtime.InteropServices;

namespace APPCIL
{
[Serializable]
public class TimeChange
{
  /// <summary>
  /// Convert from OS to CLR data format
  /// </summary>
  /// <param name="timsec">OS Data</param>
  /// <returns>CLR Data</returns>
  private DateTime ConvertFromSeconds(
      uint timsec
      ) 
  { 
    // Multiplying seconds by 10,000,000 gives TimeSpan ticks of 100 ns each, e.g. 86400 seconds
    // becomes 864,000,000,000 ticks, one day after the start of yearOffSet. The product is
    // computed in ulong, so even the largest uint cannot overflow before the cast to long.
    TimeSpan timespan = new TimeSpan((long)(timsec * secTickFactor));
    DateTime start    = new DateTime(yearOffSet, 1, 1);
    return start.Add(timespan); 
  } 

  /// <summary>
  /// Convert from CLR to OS data format
  /// </summary>
  /// <param name="time">CLR Data</param>
  /// <returns>OS Data</returns>
  private uint ConvertToSeconds(
    DateTime time
    ) 
  { 
    DateTime start    = new DateTime(yearOffSet, 1, 1);
    TimeSpan timespan = time.Subtract(start);
    // The cast drops any fraction of a second, so 90.7 seconds after the start gives 90.
    return ((uint)timespan.TotalSeconds); 
  } 

  // Base year of the OS time format
  static int    yearOffSet       = 1970;     
  // Ticks per second
  static ulong  secTickFactor    = 10000000; 

  public TimeChange(
      [MarshalAs(UnmanagedType.U1)] bool iNewIsDST
        )
  {
    changeType = TimeChangeType.TCT_DST_CHANGE;

    newIsDST = iNewIsDST;
  }

  public TimeChange(
      int iNewTimeZone,
      int iOldTimeZone
        )
  {
    changeType = TimeChangeType.TCT_TIMEZONE_CHANGE;

    newTimeZone = iNewTimeZone;
    oldTimeZone = iOldTimeZone;
  }

  public TimeChange(
          DateTime iNewTime,
          DateTime iOldTime
          )
  {
    changeType = TimeChangeType.TCT_LOCAL_TIME_CHANGE;

    newTime = iNewTime;
    oldTime = iOldTime;
  }

  public TimeChange()
  {
    // The time, zone and DST fields keep their defaults: DateTime.MinValue, 0 and false.
    changeType = TimeChangeType.TCT_NO_TYPE;
  }

  public TimeChangeType ChangeType
  {
    get { return changeType; }
    set { changeType = value; }
  }
  public DateTime NewTime
	{
      get
      {
        return( newTime );
      }
	}
	public DateTime OldTime
	{
      get
      {
        return( oldTime );
      }
	}
  
  public int NewTimeZone
	{
      get
      {
        return( newTimeZone );
      }
	}
  
	public int OldTimeZone
	{
      get
      {
        return( oldTimeZone );
      }
	}
  
	public bool NewDST
	{
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return( newIsDST );
      }
	}

  private TimeChangeType  changeType;

  private DateTime        newTime;
  private DateTime        oldTime;

  private int             newTimeZone;
  private int             oldTimeZone;

  private bool            newIsDST;
}
}
