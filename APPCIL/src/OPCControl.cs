/*
 * Carries one server control command, a control code plus a numeric parameter, inside a
 * serializable datagram. OPCControl has no parameterless constructor, so every instance gets both
 * values at construction and keeps them, and OPCControlDtg holds a single OPCControl that
 * AddOPCControl sets.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace APPCIL
{	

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
			serverCtrl		= copy.serverCtrl;
			// Both fields are value copies, so the new command is independent of the source.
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
			// Despite the name, this replaces any earlier control; the datagram holds one command
			// at a time.
			opcControl = aOPCControl;
		}
		//##ModelId=3A9878E40146
		[TypeConverter(typeof(ExpandableObjectConverter))]
			public OPCControl ControlValue	{ get { return opcControl; }}
		
	///////////////////////////////////////////////////////////////////////////////
}

}	
