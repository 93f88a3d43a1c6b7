/*
 * A serializable datagram that carries one TimeChange plus two flags: whether a clock master is
 * available and whether a manual time change was done. Each flag is marshalled as one byte.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using LORLAFEN;

namespace APPCIL
{
	[Serializable]
	public class TimeDtg : SerializableDatagram
	{
		private	TimeChange	mData;

		/// <summary>
		/// The ExpandableObjectConverter lets a property grid open the TimeChange's own properties
		/// beneath this one.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public TimeChange Data
		{
			get 
			{
				return(mData);
			}
			set
			{
				mData = value;
			}
		}
      private bool mbClockMasterAvailable;
      public bool ClockMasterAvailable
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
          return(mbClockMasterAvailable);
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
          mbClockMasterAvailable = value;
        }
      }

      private bool mbManualTimeChangeDone;
      public bool ManualTimeChangeDone
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
          return(mbManualTimeChangeDone);
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
          mbManualTimeChangeDone = value;
        }
      }
	}
}
