/*
 * Describes server items and sends them in fragmented datagrams. OPCItem ties an SIID to an
 * OPCType and adds a label and an ISO type. OPCItemDtg gathers items in a list through AddOPCItem
 * and carries a fragment number and a last-fragment flag, which let a sequence of datagrams split
 * one item set. ISOText is a serializable holder for one string.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;


namespace APPCIL
{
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
            // The ISO type has no setter, so the constructors here either set it to ISO_UNKNOWN or
            // copy it from another item.
            mISOType = ISOType.ISO_UNKNOWN;
		}
		//##ModelId=3A9877530363
		public OPCItem (OPCItem copy)
		{
            // The SIID and OPCType are rebuilt through their copy constructors, so the copy does
            // not share them with the source; the label string can be shared.
            mSIID = new SIID(copy.mSIID);
			mOPCType	=new OPCType (copy.mOPCType);
			mLabel		= copy.mLabel;
            mISOType = copy.mISOType;
		}

		//##ModelId=3A9877A10150
		public OPCItem ()
		{
			// This constructor leaves the SIID and OPC type unset and only sets label and ISO
			// type.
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
		/// <summary>
		/// The list is created with the datagram and never replaced, so AddOPCItem always has a
		/// list to add to.
		/// </summary>
		private OPCItemList			itemList = new OPCItemList();
		private bool				lastFragmentFlag;
		/// <summary>
		/// Both fragment fields start at 0 and false until the sender sets them.
		/// </summary>
		private byte				fragmentNumber;

		//##ModelId=3A9877E9035B
		public void AddOPCItem (OPCItem aOPCItem)
		{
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
