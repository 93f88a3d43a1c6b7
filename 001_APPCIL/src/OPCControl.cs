using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using APP;

namespace APPCIL
{	

	public class OPCServerControlTable
	{
		public class Entry
		{
			public global::OPCServerControlEnum ServerControlCode;
			public APPCIL.OPCServerControlEnum ServerControl;

			public Entry(global::OPCServerControlEnum serverControlCode, APPCIL.OPCServerControlEnum serverControl)
			{
				this.ServerControlCode = serverControlCode;
				this.ServerControl = serverControl;
			}
		}


		public static global::OPCServerControlEnum Convert(APPCIL.OPCServerControlEnum value)
		{
			// Cast by number, so the native and managed enums must keep the same values.
			global::OPCServerControlEnum result = (global::OPCServerControlEnum) value;
			return result;
		}


		public static APPCIL.OPCServerControlEnum Convert(global::OPCServerControlEnum value)
		{
			APPCIL.OPCServerControlEnum result = (APPCIL.OPCServerControlEnum) value;
			return result;
		}


		[return: MarshalAs(UnmanagedType.U1)]
		public static bool TestLoop(APPCIL.OPCServerControlEnum value, Entry[] entries)
		{
			global::OPCServerControlEnum __temp1__ 
				= ConvertWithTable(value, entries);
			// True when the value maps to a native code and back to the same value.
			bool result = (value == ConvertWithTable(__temp1__, entries));
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool TestLoopNumber(APPCIL.OPCServerControlEnum value, Entry[] entries)
		{
			int __temp1__ = (int) value;
			// True when the table's native code has the same number as the value, which the direct
			// cast in Convert needs.
			bool result = 
				(__temp1__ 
				 == ((int) (ConvertWithTable(value, entries)))
				 );
			return result;
		}


		private static global::OPCServerControlEnum ConvertWithTable(APPCIL.OPCServerControlEnum value, Entry[] entries)
		{
			int __temp1__;
			int i;
			bool __temp2__;
			global::OPCServerControlEnum result;

			// First match wins; the table is scanned from the start on every call.
			for (
			  i = 0, __temp1__ = entries.Length, __temp2__ = ((i < __temp1__));
			  __temp2__;
			  i = i + 1, __temp2__ = ((i < __temp1__)))
			{
				APPCIL.OPCServerControlEnum __temp3__ 
					= entries[i].ServerControl;

				if ((__temp3__ == value))
				{
					result = entries[i].ServerControlCode;
					return result;
				}
			}

			// No match leaves i at entries.Length, so this indexing throws
			// IndexOutOfRangeException.
			result = entries[i].ServerControlCode;
			return result;
		}


		private static APPCIL.OPCServerControlEnum ConvertWithTable(global::OPCServerControlEnum value, Entry[] entries)
		{
			int __temp1__;
			int i;
			bool __temp2__;
			APPCIL.OPCServerControlEnum result;

			for (
			  i = 0, __temp1__ = entries.Length, __temp2__ = ((i < __temp1__));
			  __temp2__;
			  i = i + 1, __temp2__ = ((i < __temp1__)))
			{
				global::OPCServerControlEnum __temp3__ = entries[i].ServerControlCode;

				if ((__temp3__ == value))
				{
					result = entries[i].ServerControl;
					return result;
				}
			}

			// As above, a code not in the table ends in IndexOutOfRangeException.
			result = entries[i].ServerControl;
			return result;
		}
	}


	public class OPCServerControlEnumConverter
	{
		private static OPCServerControlTable.Entry[] mEntries;


		public static global::OPCServerControlEnum Convert(APPCIL.OPCServerControlEnum value)
		{
			// The instance is discarded; the conversion is the cast alone.
			new OPCServerControlTable();
			global::OPCServerControlEnum result = (global::OPCServerControlEnum) value;
			return result;
		}


		public static APPCIL.OPCServerControlEnum Convert(global::OPCServerControlEnum value)
		{
			new OPCServerControlTable();
			APPCIL.OPCServerControlEnum result = 
				(APPCIL.OPCServerControlEnum) value;

			return result;
		}


		[return: MarshalAs(UnmanagedType.U1)]
		public static bool TestLoop(APPCIL.OPCServerControlEnum value)
		{
			new OPCServerControlTable();
			bool result = OPCServerControlTable.TestLoop(value, mEntries);
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool TestLoopNumber(APPCIL.OPCServerControlEnum value)
		{
			new OPCServerControlTable();
			bool result = OPCServerControlTable.TestLoopNumber(value, mEntries);
			return result;
		}
		static OPCServerControlEnumConverter()
		{
			// Twelve entries from OPC_INVALID through OPC_LAST; a new control code needs an entry
			// here or the loop tests throw.
			OPCServerControlTable.Entry[] __temp1__ = new OPCServerControlTable.Entry[12];
			__temp1__[0] = new OPCServerControlTable.Entry(global::OPCServerControlEnum.OPC_INVALID, APPCIL.OPCServerControlEnum.OPC_INVALID);
			__temp1__[1] = new OPCServerControlTable.Entry(global::OPCServerControlEnum.OPC_ECHO, APPCIL.OPCServerControlEnum.OPC_ECHO);
			__temp1__[2] = new OPCServerControlTable.Entry(global::OPCServerControlEnum.OPC_REQUEST_ALL_TYPES, APPCIL.OPCServerControlEnum.OPC_REQUEST_ALL_TYPES);
			__temp1__[3] = new OPCServerControlTable.Entry(global::OPCServerControlEnum.OPC_REQUEST_ALL_SIS, APPCIL.OPCServerControlEnum.OPC_REQUEST_ALL_SIS);
			__temp1__[4] = new OPCServerControlTable.Entry(global::OPCServerControlEnum.OPC_REQUEST_ADDRESS_TABLE, APPCIL.OPCServerControlEnum.OPC_REQUEST_ADDRESS_TABLE);
			__temp1__[5] = new OPCServerControlTable.Entry(global::OPCServerControlEnum.OPC_REQUEST_CONFIG_CHECKSUM, APPCIL.OPCServerControlEnum.OPC_REQUEST_CONFIG_CHECKSUM);
			__temp1__[6] = new OPCServerControlTable.Entry(global::OPCServerControlEnum.OPC_REQUEST_SI_SYNCHRONISATION, APPCIL.OPCServerControlEnum.OPC_REQUEST_SI_SYNCHRONISATION);
			__temp1__[7] = new OPCServerControlTable.Entry(global::OPCServerControlEnum.OPC_INDICATE_OUT_OF_SI_SYNCHRONISATION, APPCIL.OPCServerControlEnum.OPC_INDICATE_OUT_OF_SI_SYNCHRONISATION);
			__temp1__[8] = new OPCServerControlTable.Entry(global::OPCServerControlEnum.OPC_INDICATE_NODE_ASSIGNMENT, APPCIL.OPCServerControlEnum.OPC_INDICATE_NODE_ASSIGNMENT);
			__temp1__[9] = new OPCServerControlTable.Entry(global::OPCServerControlEnum.OPC_REQUEST_NODE_ASSIGNMENT, APPCIL.OPCServerControlEnum.OPC_REQUEST_NODE_ASSIGNMENT);
			__temp1__[10] = new OPCServerControlTable.Entry(global::OPCServerControlEnum.OPC_LICENSE_INFO, APPCIL.OPCServerControlEnum.OPC_LICENSE_INFO);
			__temp1__[11] = new OPCServerControlTable.Entry(global::OPCServerControlEnum.OPC_LAST, APPCIL.OPCServerControlEnum.OPC_LAST);
			mEntries = __temp1__;
		}
	}
	
	///////////////////////////////////////////////////////////////////////////////
	//##ModelId=3A987839032D
	
	public class OPCControl
	{
		
		//##ModelId=3A987845007D
			private OPCServerControlEnum serverCtrl;
		
		//##ModelId=3A987849036F
		private		uint	controlParameter;

		//##ModelId=3A98788B0192
		public OPCControl (OPCControl copy)
		{
			// Both fields are value types, so the copy shares nothing with the source.
			serverCtrl		= copy.serverCtrl;
			controlParameter	= copy.controlParameter;
		}

		//##ModelId=3AA341D002BC
		public OPCControl (OPCServerControlEnum controlCode, uint parameter)
		{
			serverCtrl = controlCode;
			controlParameter = parameter;
		}
		//##ModelId=3AD0E7A901E9
			public OPCServerControlEnum	Value	{ get { return serverCtrl; }}
		//##ModelId=3A987870023A
		public uint Parameter	{ get { return controlParameter; }}
	///////////////////////////////////////////////////////////////////////////////
	}

	///////////////////////////////////////////////////////////////////////////////
	//##ModelId=3A98786A0243
	public class OPCControlDtg : SerializableDatagram
	{
		private OPCControl opcControl;

		//##ModelId=3A987882035B
		public void AddOPCControl (OPCControl aOPCControl)
		{
			// Replaces any control already set; the datagram holds only one.
			opcControl = aOPCControl;
		}
		//##ModelId=3A9878E40146
		[TypeConverter(typeof(ExpandableObjectConverter))]
			public OPCControl ControlValue	{ get { return opcControl; }}
		
	///////////////////////////////////////////////////////////////////////////////
}

}	
