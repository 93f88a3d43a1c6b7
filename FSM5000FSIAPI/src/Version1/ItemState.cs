using System;

namespace FSM5000FSIAPI.Version1
{
	/// <summary>
	/// Item State Information for updating item's state to FSI Server.
	/// </summary>
	[Serializable]
	public class ItemState
	{
		/// <summary>
		/// SIID of the item which's state information was changed in the FSP-5000 System.
		/// </summary>
		private SIID siid;
		/// <summary>
		/// AdminState changed of the item in the FSP-5000 System.
		/// </summary>
		private SIAdminState adminState;
		/// <summary>
		/// LogicalState changed of the item in the FSP-5000 System.
		/// </summary>
		private SILogicalState logicalState;
		/// <summary>
		/// CompoundState changed of the item in the FSP-5000 System.
		/// </summary>
		private SICompoundState compoundState;

		/// <summary>
		/// Sequence Number for the received item state data before creating this Item State instance.
		/// </summary>
		private SeedSequenceNumber seedSequenceNumber;
		public SIID SIID
		{
			get { return siid; }
		}
		public SIAdminState AdminState
		{
			get { return adminState; }
		}
		public SILogicalState LogicalState
		{
			get { return logicalState; }
		}
		public SICompoundState CompoundState
		{
			get { return compoundState; }
		}
		public SeedSequenceNumber SequenceNumber
		{
			get { return seedSequenceNumber; }
		}

		/// <summary>
		/// A state snapshot; the sequence number gives its revision for ordering updates.
		/// </summary>
		public ItemState(SIID siid, SIAdminState adminState,
			SILogicalState logicalState, SICompoundState compoundState,
			SeedSequenceNumber sequenceNumber)
		{
			this.siid = siid;
			this.adminState = adminState;
			this.logicalState = logicalState;
			this.compoundState = compoundState;
			this.seedSequenceNumber = sequenceNumber;
		}
	}
}
