/*
 * Defines the payloads of a replication datagram that carries remote counter and state records.
 * CounterData pairs a counter index and value with a sequence number, and StateData bundles an
 * admin state, logical type, SIID and sequence number. RemoteCounterDtg collects both kinds of
 * record in two lists that its constructor creates, and callers fill them through AddCounter and
 * AddState. The copy constructors build new sequence-number and state objects instead of sharing
 * the source's, while the other constructors and setters store the references they are given.
 */
using System;
using System.ComponentModel;

using LORLAFEN;

namespace APPCIL
{
	///////////////////////////////////////////////////////////////////////////////
	//##ModelId=3A7E017403AD
	public class CounterData
	{
		/// <summary>
		/// The parameterless constructor relies on these initializers, so a default record has
		/// value 0xffffffff, index 0xffff and an invalid sequence number from CreateInvalidSSN.
		/// </summary>
		private uint	  			mCounterValue		= 0xffffffff;
		private uint				mCounterIndex		= 0xffff;
		private SeedSequenceNumber  mSequenceNumber		= SeedSequenceNumber.CreateInvalidSSN();
		//##################################################################
		//##ModelId=3A7E033200C7
		public CounterData ()
		{
		}
		//##################################################################

		//##ModelId=3A7E01AC00CC
		public CounterData (uint aIndex, uint aValue, SeedSequenceNumber aSeqNr)
		{
			mCounterValue = aValue;
			mCounterIndex = aIndex;
			// Keeps the caller's sequence-number reference, so later changes to that object show
			// through this record.
			mSequenceNumber = aSeqNr;
		}

		//##ModelId=3A7E01C8001B
		public CounterData (CounterData copy)
		{
			mCounterValue	= copy.mCounterValue;
			mCounterIndex	= copy.mCounterIndex;
			// Builds a new SeedSequenceNumber from the source's, so the copy and the original do
			// not share one sequence-number object.
			mSequenceNumber	=new SeedSequenceNumber (copy.mSequenceNumber);
		}

		//##ModelId=3BEED97901E5
		public CounterData (uint aIndex, uint aValue)
		{
			mCounterValue	= aValue;
			mCounterIndex	= aIndex;
			// Without a sequence number, the record gets a fresh invalid one rather than keeping
			// the field-initializer instance.
			mSequenceNumber = SeedSequenceNumber.CreateInvalidSSN();
		}

		//##ModelId=3BFC453702BB
		public void SetCounterData (uint aIndex, uint aValue, SeedSequenceNumber aSeqNr)
		{
			mCounterIndex = aIndex;
			mCounterValue = aValue;
			mSequenceNumber = aSeqNr;
		}

		//##ModelId=3BFC45810083
		public void SetCounterData (uint aIndex, uint aValue)
		{
			mCounterIndex = aIndex;
			// This overload leaves the current sequence number untouched; only index and value
			// change.
			mCounterValue = aValue;
		}
		//##ModelId=3A7E038800A3
		public uint Value{ get{ return mCounterValue;} }

		//##ModelId=3A7E0399002C
		[TypeConverter(typeof(ApplicationTypeConverter))]
		public uint Index{get{return mCounterIndex;} }

		//##ModelId=3A7E0392000F
		[TypeConverter(typeof(ApplicationTypeConverter))]
		public SeedSequenceNumber SequenceNumber{ get{ return mSequenceNumber;} set {mSequenceNumber = value; }}

		//##ModelId=3A7E048B0360
			public override string ToString()
		{
			// Gives "index:value (sequence)", for example index 3 and value 42 give "3:42 ("
			// followed by the sequence number's text and ")"; the empty strings add nothing.
			return mCounterIndex+":"+""+mCounterValue+" "+"("+""+mSequenceNumber+")";
		}
	}
	///////////////////////////////////////////////////////////////////////////////

	///////////////////////////////////////////////////////////////////////////////
	//##ModelId=3A7E01790032
	public class StateData
	{
		
		//##ModelId=3A7E0420000C
		private AdminState mAdminState;
		
		//##ModelId=3A7E042C0320
		private LogicalType mLogicalType;
		
		//##ModelId=3A7E0442028E
		private SeedSequenceNumber mSequenceNumber;
		/// <summary>
		/// The parameterless constructor leaves this and the other three fields at their type
		/// defaults.
		/// </summary>
		private SIID mSIID;
		//##################################################################
		//##ModelId=3A7E03390021
		public StateData ()
		{
		}
		//##################################################################

		//##ModelId=3A7E01C200DD
		public StateData (AdminState aAdminState, LogicalType aLogicalType, SIID aSIID, SeedSequenceNumber aSeqNr)
		{
			mAdminState = aAdminState;
			mLogicalType = aLogicalType;
			mSequenceNumber = aSeqNr;
			// All four arguments are stored as given, so the record shares them with the caller.
			mSIID = aSIID;
		}
		//##ModelId=3A7E01E103AD
		public StateData (StateData copy)
		{
			// The copy constructor creates new instances of all four parts, so the copy is
			// independent of the source at this level.
			mSIID	=new SIID (copy.mSIID);
			mSequenceNumber	=new SeedSequenceNumber (copy.mSequenceNumber);
			mLogicalType	=new LogicalType (copy.mLogicalType);
			mAdminState	=new AdminState (copy.mAdminState);
		}
		//##ModelId=3A7E0475030D
		 public AdminState AdminStateValue	{ get { return mAdminState; }}
		//##ModelId=3A7E0478022D
		public LogicalType LogicalStateValue 	{ get { return mLogicalType; }}
		public SIID SIIDValue 	{ get { return mSIID; }}
		//##ModelId=3A7E048100CC
		public SeedSequenceNumber SequenceNumber 	{ get { return mSequenceNumber; }}
		//##ModelId=3A7EACED03AD
		public CompoundState CompoundStateValue 
		{
			get 
			{
				// A new CompoundState is built on every read from the logical type and admin state
				// only; the SIID and sequence number take no part.
				return new CompoundState(mLogicalType,
					mAdminState
					);
			}
		}	
	}
	///////////////////////////////////////////////////////////////////////////////

	///////////////////////////////////////////////////////////////////////////////
	//##ModelId=3A7E0173007D
	public class RemoteCounterDtg : ReplicationDtg
	{
			private CounterDataList counterList;
			private StateDataList stateList;
		public RemoteCounterDtg ()
		{
			counterList	= new CounterDataList ();
			// Both lists are created here and the fields are never reassigned in this class, so
			// the Add methods always reach a list.
			stateList	= new StateDataList ();
		}
		public void AddCounter (CounterData aCounter)
		{
			if (counterList != null)
				counterList.AddCounter( aCounter );
		}


		public void AddState (StateData aState)
		{
			if (stateList != null)
				stateList.AddState ( aState );
		}

		/// <summary>
		/// ExpandableObjectConverter lets a property grid open the list and show its entries.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public CounterDataList CounterList { get { return counterList; }}
        
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public StateDataList StateList { get { return stateList; }}
		///////////////////////////////////////////////////////////////////////////////
	}
}
