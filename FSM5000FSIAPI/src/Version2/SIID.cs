/*
 * Version2 item address made of net group, net node, type, number and sub-number. It converts
 * between this form and the text "group-node.type.number[.sub]". Equality and hashing use all five
 * fields, so two SIIDs with the same fields match in hashed collections. The hash's sub-number
 * term at bit 12 overlaps the number bits.
 */
using System;

namespace FSM5000FSIAPI.Version2
{
	[Serializable]
	public class SIID
	{
		private byte netgroup;
		private byte netnode;
		private byte sitype;
		private ushort sinumber;
		private byte sisubnumber;

		public byte NetGroupNbr
		{
			get { return netgroup; }
		}
		public byte NetNodeNbr
		{
			get { return netnode; }
		}
		public SIType SIType
		{
			get { return (SIType)sitype; }
		}
		public ushort SINumber
		{
			get { return sinumber; }
		}
		public byte SISubNumber
		{
			get { return sisubnumber; }
		}

		public SIID(byte netGroupNbr, byte netNodeNbr, SIType siType, ushort siNumber, byte siSubNumber)
		{
			netgroup = netGroupNbr;
			netnode = netNodeNbr;
			sitype = (byte)siType;
			sinumber = siNumber;
			sisubnumber = siSubNumber;
		}

		public static bool CreateSIID(string address, out SIID siid)
		{
			bool result = false;
			char[] separator = { '-', '.' };
			string[] addr_parts = address.Split(separator);
			try
			{
				byte netgroup = byte.Parse(addr_parts[0]);
				byte netnode = byte.Parse(addr_parts[1]);
				byte type = byte.Parse(addr_parts[2]);
				ushort num = ushort.Parse(addr_parts[3]);
				byte subnum = (addr_parts.Length > 4) ? byte.Parse(addr_parts[4]) : (byte)0;

				siid = new SIID(netgroup, netnode, (SIType)type, num, subnum);
				result = true;
			}
			catch
			{
				siid = null;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// The type is printed as a number and a sub-number of 0 is omitted, so the text
		/// round-trips through CreateSIID: "4-1.2.100" parses back to an equal SIID.
		/// </summary>
		public override string ToString()
		{
			string tmp = string.Format("{0}-{1}.{2}.{3}",
				this.netgroup.ToString(),
				this.netnode.ToString(),
				this.sitype.ToString(),
				this.sinumber.ToString());
			if (this.sisubnumber != 0)
				tmp += "." + this.sisubnumber.ToString();
			return tmp;
		}
		public override int GetHashCode()
		{
			return (netgroup << 24) ^ (netnode << 16) ^ (sitype << 8) ^ sinumber ^ (sisubnumber << 12);
		}

		public override bool Equals(object obj)
		{
			bool result = false;
			if (obj is SIID)
			{
				SIID sidobj = (SIID)obj;
				if (
					(sidobj.netgroup == this.netgroup) &&
					(sidobj.netnode == this.netnode) && 
					(sidobj.sitype == this.sitype) && 
					(sidobj.sinumber == this.sinumber) && 
					(sidobj.sisubnumber == this.sisubnumber)
					)
				{
					result = true;
				}
			}
			return result;
		}
	}
}
