using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using APP;
using ISO_TextBaseC;

namespace APPCIL
{
	public class ISOTypeConverter
	{
		public class Entry
		{
			public ISO_TypeE IsoTypeCode;
			public ISOType IsoType;

			public Entry(ISO_TypeE isoTypeCode, ISOType isoType)
			{
				this.IsoTypeCode = isoTypeCode;
				this.IsoType = isoType;
			}
		}


		public static ISO_TypeE Convert(ISOType value)
		{
			int __temp1__ = (int) value;
			// The enum values are cast straight across, so both enums must keep the same numbers.
			ISO_TypeE result = (ISO_TypeE) ((uint) __temp1__);
			return result;
		}


		public static ISOType Convert(ISO_TypeE value)
		{
			uint __temp1__ = (uint) ((int) value);
			ISOType result = (ISOType) ((uint) __temp1__);
			return result;
		}


		[return: MarshalAs(UnmanagedType.U1)]
		public static bool TestLoop(ISOType value, Entry[] entries)
		{
			ISO_TypeE __temp1__ = ConvertWithTable(value, entries);
			// True when the table maps the value out to a native code and back to the same value.
			bool result = (value == ConvertWithTable(__temp1__, entries));
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool TestLoopNumber(ISOType value, Entry[] entries)
		{
			int __temp1__ = (int) value;
			// True when the table maps the value to a native code with the same number, which is
			// the rule the cast in Convert relies on.
			bool result = (__temp1__ == ((int) ((uint) (ConvertWithTable(value, entries)))));
			return result;
		}


		private static ISO_TypeE ConvertWithTable(ISOType value, Entry[] entries)
		{
			int __temp1__;
			int i;
			bool __temp2__;
			ISO_TypeE result;

			// Linear search over the table; the first matching entry wins if there are duplicates.
			for (
			  i = 0, __temp1__ = entries.Length, __temp2__ = ((i < __temp1__));
			  __temp2__;
			  i = i + 1, __temp2__ = ((i < __temp1__)))
			{
				ISOType __temp3__ = entries[i].IsoType;

				if ((__temp3__ == value))
				{
					result = entries[i].IsoTypeCode;
					return result;
				}
			}

			// With no match, i equals entries.Length here, so this throws IndexOutOfRangeException
			// instead of returning a default.
			result = entries[i].IsoTypeCode;
			return result;
		}


		private static ISOType ConvertWithTable(ISO_TypeE value, Entry[] entries)
		{
			int __temp1__;
			int i;
			bool __temp2__;
			ISOType result;

			for (
			  i = 0, __temp1__ = entries.Length, __temp2__ = ((i < __temp1__));
			  __temp2__;
			  i = i + 1, __temp2__ = ((i < __temp1__)))
			{
				ISO_TypeE __temp3__ = entries[i].IsoTypeCode;

				if ((__temp3__ == value))
				{
					result = entries[i].IsoType;
					return result;
				}
			}

			// As above, a missing code ends in IndexOutOfRangeException.
			result = entries[i].IsoType;
			return result;
		}
	}


	public class ISOTypeEnumConverter
	{
		/// <summary>
		/// The table is only used by the loop tests; Convert casts without looking at it.
		/// </summary>
		private static ISOTypeConverter.Entry[] mEntries;


		public static ISO_TypeE Convert(ISOType value)
		{
			// The created object is discarded at once; the cast that follows does the conversion.
			new ISOTypeConverter();
			int __temp1__ = (int) value;
			ISO_TypeE result = (ISO_TypeE) ((uint) __temp1__);
			return result;
		}


		public static ISOType Convert(ISO_TypeE value)
		{
			new ISOTypeConverter();
			uint __temp1__ = (uint) ((int) value);
			ISOType result = (ISOType) ((uint) __temp1__);
			return result;
		}


		[return: MarshalAs(UnmanagedType.U1)]
		public static bool TestLoop(ISOType value)
		{
			new ISOTypeConverter();
			bool result = ISOTypeConverter.TestLoop(value, mEntries);
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool TestLoopNumber(ISOType value)
		{
			new ISOTypeConverter();
			bool result = ISOTypeConverter.TestLoopNumber(value, mEntries);
			return result;
		}
		static ISOTypeEnumConverter()
		{
			// Seven pairs in the same order in both enums; any new ISOType member needs an entry
			// here for the tests to pass.
			ISOTypeConverter.Entry[] __temp1__ = new ISOTypeConverter.Entry[7];
			__temp1__[0] = new ISOTypeConverter.Entry(ISO_TypeE.ISO_8859__UNKNOWN, ISOType.ISO_UNKNOWN);
			__temp1__[1] = new ISOTypeConverter.Entry(ISO_TypeE.ISO_8859__1, ISOType.ISO_8859_1);
			__temp1__[2] = new ISOTypeConverter.Entry(ISO_TypeE.ISO_8859__2, ISOType.ISO_8859_2);
			__temp1__[3] = new ISOTypeConverter.Entry(ISO_TypeE.ISO_8859__4, ISOType.ISO_8859_4);
			__temp1__[4] = new ISOTypeConverter.Entry(ISO_TypeE.ISO_8859__5, ISOType.ISO_8859_5);
			__temp1__[5] = new ISOTypeConverter.Entry(ISO_TypeE.ISO_8859__7, ISOType.ISO_8859_7);
			__temp1__[6] = new ISOTypeConverter.Entry(ISO_TypeE.ISO_8859__9, ISOType.ISO_8859_9);
			mEntries = __temp1__;
		}
	}


	///////////////////////////////////////////////////////////////////////////////
	//##ModelId=3AA7D7970305
	[Serializable]
	public class ISOText
	{
		private string mText;

		//##ModelId=3AA7D79701E7
		public string Text
		{
			get { return mText; }
			set { mText = value; }
		}
		///////////////////////////////////////////////////////////////////////////////
	}
	///////////////////////////////////////////////////////////////////////////////
	
	///////////////////////////////////////////////////////////////////////////////
	//##ModelId=3A9877460099
	[Serializable()]
	public class OPCItem
	{
        private OPCType mOPCType;
		private SIID mSIID;
		
		private string mLabel;
        private ISOType mISOType;

		//##ModelId=3A98775801A5
		public OPCItem (SIID aSIID, OPCType aOPCType)
		{
			mSIID = aSIID;
			mOPCType = aOPCType;
			mLabel = "";
            // Items start with an empty label and an unknown ISO type until set.
            mISOType = ISOType.ISO_UNKNOWN;
		}
		//##ModelId=3A9877530363
		public OPCItem (OPCItem newItem)
		{
            {
                SIID source = newItem.mSIID;
                // SIID and OPCType are copied, while label and ISO type are taken over as they
                // are.
                mSIID = new SIID(source);
            }
			{
				OPCType source	= newItem.mOPCType;
				mOPCType	=new OPCType (source);
			}
			mLabel		= newItem.mLabel;
            mISOType = newItem.mISOType;
		}

		//##ModelId=3A9877A10150
		public OPCItem ()
		{
			// SIID and OPC type stay null with this constructor.
			mLabel = "";
            mISOType = ISOType.ISO_UNKNOWN;
		}
		//##ModelId=3A9878D2037D
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public SIID SIIDValue	{ get { return mSIID; }}
		//##ModelId=3A987CB90366
		[TypeConverter(typeof(ExpandableObjectConverter))]
			public OPCType OPCTypeValue	{ get { return mOPCType; }}
		//##ModelId=3A987CB90373
		public string Label	{ get { return mLabel; } set { mLabel = value; } }

        public ISOType ISOTypeLabel { get { return mISOType; } }

		///////////////////////////////////////////////////////////////////////////////
	}
	///////////////////////////////////////////////////////////////////////////////

	///////////////////////////////////////////////////////////////////////////////
	//##ModelId=3A98773B0273
	public class OPCItemDtg : SerializableDatagram
	{
		private OPCItemList			itemList;
		/// <summary>
		/// Set on the last datagram of a fragmented item list.
		/// </summary>
		private bool				lastFragmentFlag;
		/// <summary>
		/// A byte, so the fragment number wraps after 255.
		/// </summary>
		private byte				fragmentNumber;

		//##ModelId=3A9877E9035B
		public void AddOPCItem (OPCItem aOPCItem)
		{
			// itemList is never assigned in this class, so this add does nothing unless a base
			// class sets it.
			if (itemList != null)
				itemList.AddData (aOPCItem) ;
		}

		//##ModelId=3A9878B60279
		[TypeConverter(typeof(ExpandableObjectConverter))]
			public OPCItemList ItemList	{ get { return itemList; }}


		public byte FragmentNumber
		{
			get
			{
				return fragmentNumber;
			}
			set
			{
				fragmentNumber = value;
			}
		}

		public bool LastFragmentFlag
		{
			get
			{
				return lastFragmentFlag;
			}
			set
			{
				lastFragmentFlag = value;
			}
		}
	///////////////////////////////////////////////////////////////////////////////

	}
}
