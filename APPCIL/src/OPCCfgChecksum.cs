/*
 * Carries the configuration checksum of one network node, identified by group and node number,
 * inside a serializable datagram. OPCCfgChecksum is read-only once built, and OPCCfgChecksumDtg
 * holds one instance that callers set and read through ChecksumValue.
 */
using System.ComponentModel;

namespace APPCIL
{
	///////////////////////////////////////////////////////////////////////////////
	//##ModelId=3A9878F8037E
	
	public class OPCCfgChecksum
	{
		private		byte	netGroupNbr;
		private		byte	netNodeNbr;
		private uint	checksum;

		//##ModelId=3A98792D0012
		public OPCCfgChecksum (OPCCfgChecksum copy)
		{
			netGroupNbr		= copy.netGroupNbr;
			netNodeNbr		= copy.netNodeNbr;
			checksum		= copy.checksum;
		}

		//##ModelId=3BB57F8F0271
		public OPCCfgChecksum (byte groupNbr, byte nodeNbr, uint sum)
		{
			netGroupNbr = groupNbr;
			netNodeNbr = nodeNbr;
			checksum = sum;
		}

		//##ModelId=3BB57F9303D4
		public OPCCfgChecksum ()
		{
			// A default checksum record has group 0, node 0 and checksum 0.
			netGroupNbr = 0;
			netNodeNbr = 0;
			checksum = 0;
		}
		//##ModelId=3BB57F8F027F
		public byte NetGroupNbr	{ get { return netGroupNbr; }}
		//##ModelId=3BB57F8F0291
		public byte NetNodeNbr	{ get { return netNodeNbr; }}
		//##ModelId=3BB57F8F0296
		public uint Checksum	{ get { return checksum; }}
	}
	///////////////////////////////////////////////////////////////////////////////

	///////////////////////////////////////////////////////////////////////////////
	//##ModelId=3A98784F0189
	public class OPCCfgChecksumDtg : SerializableDatagram
	{
		/// <summary>
		/// No constructor sets this, so it has no value until ChecksumValue is assigned.
		/// </summary>
		private OPCCfgChecksum cfgChecksum;
		//##ModelId=3A9879190189
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public OPCCfgChecksum ChecksumValue	{ get { return cfgChecksum; }  set { cfgChecksum = value; } }
	}
	///////////////////////////////////////////////////////////////////////////////
	
	
}
