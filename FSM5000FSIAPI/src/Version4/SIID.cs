/*
 * Identifies an item by net group, net node, type, number and sub-number. It converts between
 * these fields and the text form "group-node.type.number[.sub]". Equality and hashing use all five
 * fields, so two SIIDs compare by value and can serve as dictionary keys.
 */
using System;

namespace FSM5000FSIAPI.Version4
{
    [Serializable]
  public class SIID
  {
     private byte netgroup;
     private byte netnode;
     private byte sitype;
     private UInt16 sinumber;
     private byte sisubnumber;

     public byte NetGroupNbr { get { return netgroup; } }
     public byte NetNodeNbr { get { return netnode; } }
     /// <summary>
     /// Stored as a byte and cast on read, so any byte value comes back as an SIType, even one with
     /// no named member.
     /// </summary>
     public SIType SIType { get { return (SIType)sitype; } }
     public UInt16 SINumber { get { return sinumber; } }
     public byte SISubNumber { get { return sisubnumber; } }

     public SIID(byte netGroupNbr, byte netNodeNbr, SIType siType, UInt16 siNumber, byte siSubNumber)
     {
        this.netgroup = netGroupNbr;
        this.netnode = netNodeNbr;
        this.sitype = (byte)siType;
        this.sinumber = siNumber;
        this.sisubnumber = siSubNumber;
     }

     public static bool CreateSIID(String address, out SIID siid)
     {
        bool bRet = false;
        char[] delimiters = {'-', '.'};
        string[] parts = address.Split(delimiters);
        try
        {
           // Too few parts, a non-number, or an out-of-range value such as "300" for a byte throws
           // inside the try; the catch then returns false with siid set to null.
           byte netGroupNbr = byte.Parse(parts[0]);
           byte netNodeNbr = byte.Parse(parts[1]);
           byte siType = byte.Parse(parts[2]);
           UInt16 siNumber = UInt16.Parse(parts[3]);
           // The sub-number is optional and defaults to 0; any parts beyond the fifth are ignored.
           byte siSubNumber = (parts.Length > 4) ? byte.Parse(parts[4]) : (byte)0;

           siid = new SIID(netGroupNbr, netNodeNbr, (SIType)siType, siNumber, siSubNumber);
           bRet = true;
        }
        catch
        {
           siid = null;
           bRet = false;
        }
        return bRet;
     }

     public override String ToString()
     {
      String str =String.Format("{0}-{1}.{2}.{3}", netgroup.ToString(), netnode.ToString(), sitype.ToString(), sinumber.ToString());
      if (sisubnumber != 0)
      {
        str += "." + sisubnumber.ToString();
      }
      return str;
     }

     public override int  GetHashCode()
     {
        return Tuple.Create<byte, byte, byte, ushort, byte>(this.netgroup, this.netnode, this.sitype, this.sinumber, this.sisubnumber).GetHashCode();
     }

     public override bool Equals(object obj)
     {
        bool bRet = false;

        if (obj is SIID) {
            SIID siid = (SIID)obj;
            if (siid.netgroup == this.netgroup
             && siid.netnode == this.netnode
             && siid.sitype == this.sitype
             && siid.sinumber == this.sinumber
             && siid.sisubnumber == this.sisubnumber)
            {
                bRet = true;
            }
        }
        return bRet;
     }
  }
}
