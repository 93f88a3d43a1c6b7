/*
 * Defines serializable descriptions of panel item types and a datagram that carries them. OPCType
 * wraps one byte type number, and OPCItemType bundles such a number with a description, a command
 * definition string and a symbol string. OPCItemTypeDtg collects item types one at a time through
 * AddOPCItemType. It also carries a settable fragment number and last-fragment flag alongside the
 * list.
 */
using System;
using System.ComponentModel;

namespace APPCIL
{	
	///////////////////////////////////////////////////////////////////////////////
	//##ModelId=3A9877AA03B7
	
	
	
	[Serializable]
	public class OPCType
	{
        /// <summary>
        /// A single byte, so type numbers range from 0 to 255.
        /// </summary>
        private byte value;

		//##ModelId=3A987A4D02CA
		public OPCType (OPCType copy)
		{
			// A plain byte copy, so the copy is fully independent.
			value	= copy.value;
		}

		//##ModelId=3A987A890363
		public OPCType (byte iValue)
		{
			value =iValue;
		}
		//##ModelId=3A987BE20225
		public byte Value
		{
            get { return value; }
            // Inside the setter, value is the incoming argument, so this.value is needed to reach
            // the field; in the getter, value names the field.
            set { this.value = value; }
		}
	}
	///////////////////////////////////////////////////////////////////////////////

	///////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// An item type of a panel: its function type number, description, command definitions in
	/// the text form "(id|name|...)(parameter...)" and symbol.
	/// </summary>
	[Serializable]
	public class OPCItemType
	{
		private OPCType opcType;
		private string typeDescription;
		private string commands;
		private string vdsSymbol;

		/// <summary>
		/// References are stored as given, with no null checks, and the command string is not
		/// parsed here.
		/// </summary>
		public OPCItemType (OPCType aOPCType, string aTypeDescription, string aCommands, string aVDSSymbol)
		{
			opcType = aOPCType;
			typeDescription = aTypeDescription;
			commands = aCommands;
			vdsSymbol = aVDSSymbol;
		}

		public OPCType OPCTypeValue	{ get { return opcType; }}
		public string TypeDescription	{ get { return typeDescription; }}
		public string Commands	{ get { return commands; }}
		public string VDSSymbol	{ get { return vdsSymbol; }}
	}
	///////////////////////////////////////////////////////////////////////////////

	///////////////////////////////////////////////////////////////////////////////
	//##ModelId=3A987741039F
	public class OPCItemTypeDtg : SerializableDatagram
	{
		private OPCItemTypeList		itemTypeList = new OPCItemTypeList();
		private bool				lastFragmentFlag;
		/// <summary>
		/// Fragment numbers are bytes and wrap after 255.
		/// </summary>
		private byte				fragmentNumber;

		//##ModelId=3A98781A0232
		public void AddOPCItemType (OPCItemType aOPCItemType)
		{
			// The list is created with the datagram and has no setter, so every added item type
			// goes into that same list.
			if (itemTypeList != null)
				itemTypeList.AddData (aOPCItemType) ;
		}

		//##ModelId=3A987E0003C4
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public OPCItemTypeList ItemTypeList	{ get { return itemTypeList; }}

		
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
	}
	///////////////////////////////////////////////////////////////////////////////
}
