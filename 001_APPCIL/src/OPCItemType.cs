using System;
using System.ComponentModel;
using APP;

namespace APPCIL
{	
	///////////////////////////////////////////////////////////////////////////////
	//##ModelId=3A9877AA03B7
	
	
	
	[Serializable]
	public class OPCType
	{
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
            set { this.value = value; }
		}

        public unsafe OPCTypeC* CreateUnmanaged()
        {
            // Same ownership rule as CounterData.CreateUnmanaged: after cpu succeeds, the caller
            // owns the block.
            byte *__tempArray__ = ( byte *) MemOp.AllocateMemory(sizeof( OPCTypeC ));
            bool __hasPoolBeenFreed__ = false;
            try
            {
                if ( __tempArray__ != null )
                {
                    OPCTypeC* __retres1__ = ApplicationManaged.cpu( (OPCTypeC *) __tempArray__, value);
                    __hasPoolBeenFreed__ = true;
                    return __retres1__;
                }
                else
                {
                    __hasPoolBeenFreed__ = true;
                    return null;
                }
            }
            finally
            {
                // Frees the block only if cpu threw before ownership passed to the caller.
                if ( !__hasPoolBeenFreed__ )
                {
                    MemOp.delete( __tempArray__ , sizeof( OPCTypeC ));
                }
            }
        }
	}
	///////////////////////////////////////////////////////////////////////////////

	///////////////////////////////////////////////////////////////////////////////
	//##ModelId=3A987741039F
	public class OPCItemTypeDtg : SerializableDatagram
	{
		/// <summary>
		/// itemTypeList is never assigned here, so AddOPCItemType only works if something else sets
		/// it.
		/// </summary>
		private OPCItemTypeList		itemTypeList;
		private bool				lastFragmentFlag;
		/// <summary>
		/// Fragment numbers are bytes and wrap after 255.
		/// </summary>
		private byte				fragmentNumber;

		//##ModelId=3A98781A0232
		public void AddOPCItemType (OPCItemType aOPCItemType)
		{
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
